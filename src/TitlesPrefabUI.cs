/*
 * One row in the titles list: setId picks the achievement, and ChangeThisUI shows its name plus a
 * marker when it is the player's current title. Tapping the row selects that title.
 */
using UnityEngine;

public class TitlesPrefabUI : MonoBehaviour {

	private int id;

	public void setId(int outId){
		this.id = outId;
	}

	public UILabel titleName;
	public Transform titleSelectButton;
	public UISprite titleSelectSprite;

	// Use this for initialization
	void Start () {
		UIEventListener.Get (titleSelectButton.gameObject).onClick += SelectHandler;
	}

	public void ChangeThisUI(){

		AchieveModel playerAchieveModel = PlayerSession.getInstance().GetAchieveModelById(id);
		AchieveModel achieveModels = ConfigContext.GetInstance().GetAchieveById(id);
		titleName.text = achieveModels.getShowName ();
		
		if (id == PlayerSession.getInstance().PlayerInfo.NowTitleId) {
			titleSelectSprite.gameObject.SetActive(true);
		} else {
			titleSelectSprite.gameObject.SetActive(false);
		}
	}

	void SelectHandler(GameObject go){
        MusicManager.GetInstance().PlayUIAudio(SFX.Button);
        // Tapping the current title does nothing. Otherwise the title name is applied and saved,
        // the marker is shown, and two UI notifications are sent.
        if (id == PlayerSession.getInstance ().PlayerInfo.NowTitleId)
			return;
		AchieveModel achieveModels = ConfigContext.GetInstance().GetAchieveById (id);
		PlayerSession.getInstance ().ChangePlayerTitle (achieveModels.getShowName());
		PlayerSession.getInstance ().SaveAchieveModelIsSelect (id);
		titleSelectSprite.gameObject.SetActive (true);
		NotifyUtil.SendNotifyToUI (GamePlayPanelEnum.OnShowPlayerLever);
		NotifyUtil.SendNotifyToUI (GamePlayPanelEnum.UpdateTitlesInPlayerInfo);
	}
}
