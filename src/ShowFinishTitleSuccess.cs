/*
 * Drives the popup that announces a finished achievement title, with Awake storing the latest
 * instance as the static singleton. The sure and close buttons both run CloseTitle, which
 * re-enables sharing and closes all pops. It then either reopens the popup for the next new
 * finished achievement or closes it. Sharing stays locked by the session flag isCanShareNow until
 * CloseTitle runs as the share callback.
 */
using UnityEngine;

public class ShowFinishTitleSuccess : MonoBehaviour {
	public UISprite clothesIcon;

	public Transform sureButton;
	public Transform closeButton;
	public Transform shareButton;

	public GameObject GameIcon;

	// ---- 单例 ----
	private static ShowFinishTitleSuccess instance = null;
	public static ShowFinishTitleSuccess GetInstance() {
		return instance;
	}

	void Awake() {
		instance = this;
	}

	void Start () {
		UIEventListener.Get(closeButton.gameObject).onClick += SureButtonHandler;
		UIEventListener.Get(sureButton.gameObject).onClick += SureButtonHandler;
		UIEventListener.Get(shareButton.gameObject).onClick += ShareButtonHandler;
	}

	void SureButtonHandler(GameObject go){
		CloseTitle ();
	}

	void CloseTitle(){
		PlayerSession.getInstance ().isCanShareNow = true;
		if(PopViewCloseControl.GetInstance () != null) PopViewCloseControl.GetInstance().CloseAllPop();
		if (PopViewGamePlayControl.getInstance() != null) {
			if(PlayerSession.getInstance().GetIsHaveNewFinishAchieve()){
				PopViewGamePlayControl.getInstance().ShowFinishTitlePop();
				GetInstance().ChangeUIInfo(PlayerSession.getInstance().GetFirstNewFinishAchieve());
			}else {
				PopViewGamePlayControl.getInstance().CloseFinishTitlePop();
			}
		}
	}

	void ShareButtonHandler(GameObject go) {
		// Repeat taps are ignored while a share is pending, and CloseTitle sets the flag back to
		// true.
		if (!PlayerSession.getInstance ().isCanShareNow)
			return;
		PlayerSession.getInstance ().isCanShareNow = false;
		// If the daily share prize has not been taken yet (0), the plain share is used. Otherwise
		// the icon is shown, both buttons are hidden, and the screen is captured with arguments 0,
		// 0, 1, 1 before sharing.
		if (PlayerSession.getInstance ().PlayerInfo.IsGetEveryDaySharePrize == 0) {
			AndroidSDKManager.GetInstance().WeiChatShare(CloseTitle);
		} else {
			GameIcon.SetActive(true);
			sureButton.gameObject.SetActive(false);
			shareButton.gameObject.SetActive(false);
			AndroidSDKManager.GetInstance().CaptureScreenAndShare(0f, 0f, 1f, 1f, CloseTitle);
		}
	}

	public void ChangeUIInfo(AchieveModel configModel){
		GameIcon.SetActive (false);
		sureButton.gameObject.SetActive (true);
		shareButton.gameObject.SetActive (true);
        if (clothesIcon != null)
        {
            clothesIcon.spriteName = configModel.getAchieveIcon();
        }
		
		ScalePrize(gameObject, 0.2f, Vector3.one);
	}

	public void ScalePrize(GameObject go, float time, Vector3 maxScale){
		go.transform.localScale = Vector3.zero;
		TweenScale.Begin(go, time, maxScale);
	}
}
