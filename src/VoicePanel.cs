/*
 * Settings panel with music and voice toggles and two volume sliders. OnEnable syncs both toggle
 * visuals with the stored flags and reapplies the volumes. The toggle handlers flip the stored
 * state, swap the visual, and stop or restart audio through MusicManager. SetVolume and
 * SetVoiceVolume save a slider value and reapply it.
 */
using UnityEngine;

public class VoicePanel : MonoBehaviour {
	public Transform onOffMusicButton;
	public Transform onOffVoiceButton;
	private float positionX;
	
	public GameObject audioButtonSprite;
	public GameObject voiceButtonSprite;
	
	// Use this for initialization
	void Start () {
		UIEventListener.Get(onOffMusicButton.gameObject).onClick += OnAndOffMusicHanlder;
		UIEventListener.Get(onOffVoiceButton.gameObject).onClick += OnAndOffVoiceHanlder;
	}
	
	void OnEnable () {		
		// Captured on every enable. ChangeLocalPosition places a sprite at this x when on and at
		// its negative when off.
		positionX = audioButtonSprite.transform.localPosition.x;
		
		if (PlayerSession.getInstance().PlayerInfo.IsPlayAudio == 1) {
			changeButtonBackground(onOffMusicButton, true);
		} else {
			changeButtonBackground(onOffMusicButton, false);
		}
		MusicManager.GetInstance().OnChangeVolume();
		
		if (PlayerSession.getInstance().PlayerInfo.IsPlayVoice == 1) {
			changeButtonBackground(onOffVoiceButton, true); 			
		} else {
			changeButtonBackground(onOffVoiceButton, false);
		}
		MusicManager.GetInstance().OnChangeVoiceVolume();
	}
	
	/// <summary>
	/// Each button needs two children: child 0 is shown when on and child 1 when off.
	/// </summary>
	private void changeButtonBackground(Transform goTrans, bool isOpen) {
		if (isOpen) {
			//打开
			goTrans.transform.GetChild(0).gameObject.SetActive(true);
			goTrans.transform.GetChild(1).gameObject.SetActive(false);
		} else {
			//关闭
			goTrans.transform.GetChild(0).gameObject.SetActive(false);
			goTrans.transform.GetChild(1).gameObject.SetActive(true);
		}
	}
	
	private void ChangeLocalPosition (GameObject go, bool isOpen) {
		if (isOpen) {
			//打开
			go.transform.localPosition = new Vector3(positionX, go.transform.localPosition.y, go.transform.localPosition.z); 
		} else {
			//关闭
			go.transform.localPosition = new Vector3(-positionX, go.transform.localPosition.y, go.transform.localPosition.z); 
		}
	}
	
	private void OnAndOffMusicHanlder(GameObject go) {
		MusicManager.GetInstance().PlayUIAudio(14024);
		// A stored flag of 1 means on. Turning music off stops the background track, and turning
		// it on restarts it with the loading BGM.
		if (PlayerSession.getInstance().PlayerInfo.IsPlayAudio == 1) {
			changeButtonBackground(onOffMusicButton, false);
			PlayerSession.getInstance().SaveMusicState (MusicStatueEnum.OFF);
			MusicManager.GetInstance().StopBGAudio();
		} else {
			changeButtonBackground(onOffMusicButton, true);
			PlayerSession.getInstance().SaveMusicState (MusicStatueEnum.ON);
			
			MusicManager.GetInstance().ChangeBGMusic(BGMType.LoadingBGM);
		}
		Debug.Log("audio-->" + PlayerSession.getInstance().PlayerInfo.IsPlayAudio);
	}
	
	private void OnAndOffVoiceHanlder(GameObject go) {
		MusicManager.GetInstance().PlayUIAudio(14024);
		// Turning voice on only saves the state and starts no voice audio.
		if (PlayerSession.getInstance().PlayerInfo.IsPlayVoice == 1) {
			changeButtonBackground(onOffVoiceButton, false);
			PlayerSession.getInstance().SaveVoiceState(MusicStatueEnum.OFF);
			MusicManager.GetInstance().StopVoiceAudio();
		} else {
			changeButtonBackground(onOffVoiceButton, true);
			PlayerSession.getInstance().SaveVoiceState(MusicStatueEnum.ON);
		}
		Debug.Log("voice-->" + PlayerSession.getInstance().PlayerInfo.IsPlayVoice);
	}
	
	/// <summary>
	/// Acts only while NGUI has set UIProgressBar.current, which happens when a progress bar fires
	/// its change event. Any other call does nothing.
	/// </summary>
	public void SetVolume() {
		if (UIProgressBar.current != null) {
			PlayerSession.getInstance().SaveMusicVolume(UIProgressBar.current.value);
			MusicManager.GetInstance().OnChangeVolume();
		}
	}
	
	public void SetVoiceVolume() {
		if (UIProgressBar.current != null) {
			PlayerSession.getInstance().SaveVoiceVolume(UIProgressBar.current.value);
			MusicManager.GetInstance().OnChangeVoiceVolume();
		}
	}
}
