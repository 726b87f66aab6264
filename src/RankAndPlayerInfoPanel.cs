/*
 * Hosts a two-tab popup that switches between a rank list and a player info view, and closes in a
 * way that depends on where it was opened. rankListType picks the close path: Main hides the popup
 * through PanelController, and GameOver hides it through GamePlayPanelController and brings back
 * the game-over panel. The active tab button gets the red sprite and the other the yellow one.
 */
using UnityEngine;

public class RankAndPlayerInfoPanel : GameBasePanel {
	
	public Transform closeButton;
	public Transform changePlayerNameButton;
	public UISprite rankListButton;
	public UISprite playerInfoBotton;
	public GameObject rankListGameObeject;
	public GameObject playerInfoGameObject;
	
	private RankListUIType rankListType;
	
	void Start() {
		UIEventListener.Get (closeButton.gameObject).onClick += new UIEventListener.VoidDelegate (ClosePopupHandler);
		UIEventListener.Get (rankListButton.gameObject).onClick += new UIEventListener.VoidDelegate (ShowRankList);
		UIEventListener.Get (playerInfoBotton.gameObject).onClick += new UIEventListener.VoidDelegate (ShowPlayerInfo);
		UIEventListener.Get (changePlayerNameButton.gameObject).onClick += new UIEventListener.VoidDelegate (ChangePlayerNameHandler);
	}
	
	void ShowRankList(GameObject go) {
		MusicManager.GetInstance().PlayUIAudio(GameUISoundEnum.ClickButton);
		rankListGameObeject.SetActive(true);
		playerInfoGameObject.SetActive (false);
		rankListButton.spriteName = "Player_RedButton";
		playerInfoBotton.spriteName = "Player_YellowButton";
	}
	
	void ShowPlayerInfo(GameObject go) {
		MusicManager.GetInstance().PlayUIAudio(GameUISoundEnum.ClickButton);
		// The rename button is hidden in the game-over flow and shown otherwise.
		if (rankListType == RankListUIType.GameOver) {
			changePlayerNameButton.gameObject.SetActive(false);
		}else {
			changePlayerNameButton.gameObject.SetActive(true);
		}
		rankListGameObeject.SetActive(false);
		playerInfoGameObject.SetActive (true);
		rankListButton.spriteName = "Player_YellowButton";
		playerInfoBotton.spriteName = "Player_RedButton";
	}
	
	/// <summary>
	/// 怎么显示排行榜界面(主界面还是游戏界面中调用)
	/// </summary>
	private void UpdateRankListShowInfo(RankListUIType type) {
		// Stores the caller mode before showing the info tab, since ShowPlayerInfo and ClosePopup
		// both read it; ShowPlayerInfo ignores the GameObject it is passed.
		rankListType = type;
        playerInfoGameObject.SetActive(false);
		ShowPlayerInfo (rankListButton.gameObject);
	}
	
	void ClosePopupHandler(GameObject go) {
		MusicManager.GetInstance().PlayUIAudio(GameUISoundEnum.ClickButton);
		ClosePopup ();
	}

	private void ClosePopup() {
		switch (rankListType) {
		case RankListUIType.Main:
			PanelController.getInstance().HidePopup(PanelController.UIPanelEnum.RankListPanel);
			PanelController.getInstance().HideBlackBackGround();
			break;
		case RankListUIType.GameOver:
			GamePlayPanelController.getInstance().HidePopup(GamePlayPanelController.GamePlayUIPanelEnum.RankListPanel);
			GamePlayPanelController.getInstance().DisplayPopup(GamePlayPanelController.GamePlayUIPanelEnum.GameOverPanel);
			break;
		// Any other mode leaves the popup open.
		default:
			break;
		}
	}
	
	void ChangePlayerNameHandler(GameObject go) {
		MusicManager.GetInstance().PlayUIAudio(GameUISoundEnum.ClickButton);
		// Closes this popup first so the rename popup replaces it, then shows the black background
		// again, which ClosePopup hides in Main mode.
		ClosePopup ();
		PanelController.getInstance().DisplayPopup(PanelController.UIPanelEnum.RestNickName);
		PanelController.getInstance().ShowBlackBackGround();
	}
}
