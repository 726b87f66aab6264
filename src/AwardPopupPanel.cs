/*
 * Runs the award popup's tab bar. The close button hides the popup, its black background and the
 * achievement sub-panel. Each of the three tab buttons shows its sub-panel through
 * AwardPopupPanelController and hides the other two. It also resets all three button sprites, so
 * only the chosen tab shows its selected art. Every handler first plays the same UI click sound.
 */
using UnityEngine;

public class AwardPopupPanel : GameBasePanel {
	
	public Transform closeMenu;
	public Transform ranklistButton;
	public Transform achieveButton;
	public Transform playerStausButton;
	
	// Use this for initialization
	void Start () {
		// All four buttons are wired in Start, so each Transform must be assigned before then.
		UIEventListener.Get (closeMenu.gameObject).onClick += ClosePopupHandler;
		UIEventListener.Get (ranklistButton.gameObject).onClick += ShowRankingListHandler;
		UIEventListener.Get (achieveButton.gameObject).onClick += ShowAchieveHandler;
		UIEventListener.Get (playerStausButton.gameObject).onClick += ShowPlayerStausHandler;
	}
	
	void ClosePopupHandler(GameObject go){
		MusicManager.GetInstance().PlayUIAudio(14024);
		PanelController.getInstance().HidePopup(PanelController.UIPanelEnum.AwardMenuPanel);
		PanelController.getInstance().HideBlackBackGround();
		// Only the achievement sub-panel is deactivated on close; the other two keep their current
		// active state.
		AwardPopupPanelController.getInstance().HidePanel(AwardPopupPanelController.UIPanelEnum.AchievePanel);
	}
	
	void ShowRankingListHandler(GameObject go){
		MusicManager.GetInstance().PlayUIAudio(14024);
		// ShowPanel creates a sub-panel on first use and reactivates it after that. HidePanel on a
		// panel not created yet does nothing and returns false.
		AwardPopupPanelController.getInstance().ShowPanel(AwardPopupPanelController.UIPanelEnum.RankingListPanel);
		AwardPopupPanelController.getInstance().HidePanel(AwardPopupPanelController.UIPanelEnum.AchievePanel);
		AwardPopupPanelController.getInstance().HidePanel(AwardPopupPanelController.UIPanelEnum.PlayerStauePanel);
		
		// Every tab handler sets all three sprites, so the selected look follows the last click
		// whichever tab was active before.
		ranklistButton.gameObject.GetComponent<UISprite>().spriteName = "RanklistSelected";
		achieveButton.gameObject.GetComponent<UISprite>().spriteName = "AcheivementButton";
		playerStausButton.gameObject.GetComponent<UISprite>().spriteName = "PlayerStaus";
	}
	
	void ShowAchieveHandler(GameObject go){
		MusicManager.GetInstance().PlayUIAudio(14024);

		AwardPopupPanelController.getInstance().ShowPanel(AwardPopupPanelController.UIPanelEnum.AchievePanel);
		AwardPopupPanelController.getInstance().HidePanel(AwardPopupPanelController.UIPanelEnum.RankingListPanel);
		AwardPopupPanelController.getInstance().HidePanel(AwardPopupPanelController.UIPanelEnum.PlayerStauePanel);
		
		achieveButton.gameObject.GetComponent<UISprite>().spriteName = "AchievementSelected";
		ranklistButton.gameObject.GetComponent<UISprite>().spriteName = "Ranklist";
		playerStausButton.gameObject.GetComponent<UISprite>().spriteName = "PlayerStaus";
	}
	
	void ShowPlayerStausHandler(GameObject go){
		MusicManager.GetInstance().PlayUIAudio(14024);
		AwardPopupPanelController.getInstance().ShowPanel(AwardPopupPanelController.UIPanelEnum.PlayerStauePanel);
		AwardPopupPanelController.getInstance().HidePanel(AwardPopupPanelController.UIPanelEnum.RankingListPanel);
		AwardPopupPanelController.getInstance().HidePanel(AwardPopupPanelController.UIPanelEnum.AchievePanel);
		
		playerStausButton.gameObject.GetComponent<UISprite>().spriteName = "PlayerStausSelected";
		achieveButton.gameObject.GetComponent<UISprite>().spriteName = "AcheivementButton";
		ranklistButton.gameObject.GetComponent<UISprite>().spriteName = "Ranklist";
	}
}
