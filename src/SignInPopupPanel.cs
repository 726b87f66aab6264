/*
 * Runs the daily sign-in popup. Start wires the buttons, labels each child SignIn cell from the
 * sign-in config in order, then marks the cells from SignInDays and IsSignIn. Claiming marks
 * today's cell, saves the flag, advances the sign-in achievement, grants the configured reward and
 * closes after half a second.
 */
using UnityEngine;
using System.Collections.Generic;

public class SignInPopupPanel : GameBasePanel {
	
	public Transform closeMenu;
	public Transform signInItemParent;
	public Transform getButton;
	
	void Start() {
		UIEventListener.Get (getButton.gameObject).onClick += new UIEventListener.VoidDelegate (GetItemRewardHandler);
		UIEventListener.Get (closeMenu.gameObject).onClick += new UIEventListener.VoidDelegate (ClosePopupHandler);
		SetSignItemIdAndShowStr ();
		OnShowSignItems ();
	}
	
	void GetItemRewardHandler(GameObject go) {
		MusicManager.GetInstance ().PlayUIAudio (GameUISoundEnum.ClickButton);
		if (PlayerSession.getInstance().PlayerInfo.IsSignIn == 0) {
			int signInDays = PlayerSession.getInstance().PlayerInfo.SignInDays;
			// Maps the running day count onto cells 1..7: SignInDays 9 gives (8 % 7) + 1 = 2, so
			// child index 1 is today.
			int todayId = (signInDays - 1) % 7 + 1;
			Transform today = signInItemParent.GetChild (todayId - 1);
			SignIn sign = today.GetComponent<SignIn>();
			sign.ShowHaveGetSprite ();
			sign.HideCheckSprite ();
			PlayerSession.getInstance().SaveToDayHaveSignIn(1);
			AchievementController.getInstance().ChangeSignInDaysAchieve (1);
			SignInModel model = ConfigContext.GetInstance().GetSignInModelById (sign.Id);
			BuyAndRechargeUtil.SaveSignInReward(model);
			// Invoke calls the private ClosePopup by name after 0.5 seconds, so the marked cell
			// stays visible briefly.
			Invoke ("ClosePopup", 0.5f);
		}else {
			Alert.ShowSingle("you have been got it today!");
			Invoke ("ClosePopup", 0.5f);
		}
	}
	
	void ClosePopupHandler(GameObject go) {
		MusicManager.GetInstance().PlayUIAudio(GameUISoundEnum.ClickButton);
		ClosePopup ();
	}

	private void ClosePopup() {
		PanelController.getInstance ().HidePopup (PanelController.UIPanelEnum.DutyMenuPanel);
		PanelController.getInstance().HideBlackBackGround();
		NotifyUtil.SendNotifyToUI(GamePlayPanelEnum.ShowCunZhangZhuFu, null);
	}

	private void SetSignItemIdAndShowStr() {
		List<SignInModel> models = ConfigContext.GetInstance().GetAllSignInList();
		SignIn[] comps = signInItemParent.GetComponentsInChildren<SignIn>();
		for (int i = 0; i < comps.Length; i ++) {
			// The i-th cell is paired with the i-th config entry, so the config must hold at least
			// as many entries as there are cells.
			comps[i].Id = models[i].Day;
			comps[i].SetCountLabel(models[i].getPrizeItemCount().ToString());
			ItemModel item = ConfigContext.GetInstance ().GetItemById (models [i].getPrizeItemId ());
			comps[i].SetPrizeIcon(item.getIcon());
		}
	}

	private void OnShowSignItems() {
		if (PlayerSession.getInstance().PlayerInfo.IsSignIn == 0) {
			int signInDays = PlayerSession.getInstance().PlayerInfo.SignInDays;
			int todayId = (signInDays - 1) % 7 + 1;
			ChangeSignItem (todayId, 1);
		}else {
			// Once signed in, today is one day back: SignInDays 9 gives 8, then (7 % 7) + 1 = 1.
			int todayId2 = PlayerSession.getInstance().PlayerInfo.SignInDays - 1;
			int todayId3 = (todayId2 - 1) % 7 + 1;
			ChangeSignItem (todayId3, 2);
		}
	}

	private void ChangeSignItem(int todayId, int type) {
		SignIn[] cpms = signInItemParent.GetComponentsInChildren<SignIn>();
		switch (type) {
		// Type 1, not yet claimed: earlier days get the haveGet sprite, today gets the check,
		// later days get neither. Type 2, claimed: days up to and including today get haveGet.
		case 1:
			for (int i = 0; i < cpms.Length; i ++) {
				if (cpms[i].Id < todayId) {
					cpms[i].HideCheckSprite();
					cpms[i].ShowHaveGetSprite();
				}else if (cpms[i].Id > todayId) {
					cpms[i].HideCheckSprite();
					cpms[i].HideHaveGetSprite();
				}else {
					cpms[i].ShowCheckSprite();
					cpms[i].HideHaveGetSprite();
				}
			}
			break;
		case 2:
			for (int i = 0; i < cpms.Length; i ++) {
				if (cpms[i].Id <= todayId) {
					cpms[i].HideCheckSprite();
					cpms[i].ShowHaveGetSprite();
				}else if (cpms[i].Id > todayId) {
					cpms[i].HideCheckSprite();
					cpms[i].HideHaveGetSprite();
				}
			}
			break;
		default:
			break;
		}
	}
}
