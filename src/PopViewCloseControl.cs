/*
 * Drives the main-menu popups: a caller asks `ShowPop`, `ShowLiBao` or `ShowCloseButton` for a
 * panel, and each of these first clears the screen through `CloseAllPop` before turning on one
 * panel, a mask and a click handler. Click handlers route back into `CloseAllPop` and then often
 * hand off to `MainMenuPanel.main`, which chains the start screen to the notice, the notice to
 * sign-in, and sign-in to the blessing panel. `PlayerSession.IsShowMask` is shared state kept in
 * step with the masks and the wardrobe panel. `Awake` must run before `GetInstance` returns
 * anything but null.
 */
using UnityEngine;

public class PopViewCloseControl : MonoBehaviour
{
	/// <summary>
	/// Shown only by `ShowCloseButton(CloseButton)` together with `backButton`; hidden again by
	/// `CloseAllPop`.
	/// </summary>
	public GameObject topPop;
	public GameObject challenge;
	public GameObject rankAndRedenvelops;
	public GameObject signPop;
	public GameObject superMaket;
	public GameObject unClockRole;
	public GameObject clickStartGame;
	public GameObject setting;
	public GameObject update;
	public GameObject activityLevel;
	public GameObject playerInfo;
	public GameObject alertNiCheng;
	public GameObject gongGao;
	public GameObject rechargeTips;
	public GameObject customParameters;
	public GameObject pet;
	public GameObject clothes;
	public GameObject cunzhangjinengprize;
	public GameObject cunzhangjinengprize2;
	public GameObject prize360LoginPop;
	public GameObject showHeroUnlockSuccess;
	public GameObject showFinishTitleSuccess;
	public GameObject weiChatSharePop;

	/// <summary>
	/// Gift and blessing panels opened by `ShowLiBao`; all of them are hidden by `CloseAllPop`.
	/// </summary>
	public GameObject cunZhangZhuFu;
	public GameObject myyDaLiBao;
	public GameObject xinShouDaLiBao;
	public GameObject yyClothesLiBao;
	public GameObject teShuYouHuiLiBao;
	public GameObject cunZhangXinFaMing;
	public GameObject cunZhangLiWu;

	public GameObject closeSignButton;
	public GameObject backButton;
	public GameObject closeUnClockButton;
	public GameObject closeSettingButton;
	public GameObject closeGongGaoButton;
	public GameObject GongGaoButton;

	/// <summary>
	/// Three masks set by `ShowMask`. The fourth is toggled only by the settings handlers opened
	/// from the start screen, and by `CloseAllPop`.
	/// </summary>
	public GameObject mask_Opaque;
	public GameObject mask_TransParents;
	public GameObject mask_LoadingPic;
	public GameObject mask_TransParentsForSetting39;

	public GameObject clickStart;
	public GameObject settingButton;
	public GameObject settingButtonForIOS;

	public ButtonSelect settingButtonSelect;
	public ButtonSelect challengeButtonSelect;
	public UILabel niChengLabel;
	public GameObject luckDrawRedPoint;
	public GameObject everydayRedPoint;
	public GameObject redBagRedPoint;
	public GameObject chengYuRedPoint;

	public GameObject challengeCloseButton;
	public GameObject gongGaoCloseButton;
	public GameObject playerInfoCloseButton;
	public GameObject rankCloseButton;
	public GameObject settingCloseButton;
	public GameObject signCloseButton;
	public GameObject unclockCloseButton;
	public GameObject activityLevelCloseButton;
	public GameObject upgradeCloseButton;
	public GameObject superMaketCloseButton;
	public GameObject customParameterCloseButton;
	public GameObject petCloseButton;
	public GameObject clothesCloseButton;
	public GameObject cunzhangjinengprizeCloseButton;

	/// <summary>
	/// Set in `Awake`. Until then `GetInstance` returns null, and a later instance's `Awake`
	/// overwrites it.
	/// </summary>
	private static PopViewCloseControl instance = null;
	public static PopViewCloseControl GetInstance()
	{
		return instance;
	}

	/// <summary>
	/// Toggles the panel's active state only when the session's custom list has entries. With an
	/// empty list it just logs and changes nothing. Unlike the `ShowPop` route, it neither shows a
	/// mask nor closes other pops.
	/// </summary>
	public void ShowCustomParameters()
	{
		if (PlayerSession.getInstance().GetCustomList().Count > 0) {
			if (customParameters.activeSelf) {
				customParameters.SetActive (false);
			} else {
				customParameters.SetActive (true);
			}
		} 
		else {
			Debug.Log ("is null");
		}
	}
	// 设置昵称
	public void UpdateNiCheng()
	{
		// Hides the nickname prompt, then refreshes the label from the session's current player
		// name.
		alertNiCheng.SetActive (false);
		niChengLabel.text = PlayerSession.getInstance().PlayerInfo.PlayerName.ToString();
	}
	void Awake()
	{
		// The instance is assigned before `ShowPop` runs, so code reached from there can already
		// use `GetInstance`. The session flag is cleared after use, so the start popup appears
		// only once per request.
		instance = this;
		if (PlayerSession.getInstance().ShowStartGameSetting)
		{
			ShowPop(MenuPopEnum.ClickStartGame);
			PlayerSession.getInstance ().ShowStartGameSetting = false;
		}
	}
	public void ShowRechargeTips(RechargeModel rechargeModel)
	{
        // Does not call `CloseAllPop`, so any open pop stays under the tips. The 3D model is
        // hidden if active but not restored here.
        rechargeTips.SetActive(true);//弹出提示框
        if(model3D.activeSelf)//关闭相关3D模型
            Show3Dmodel(false);
        rechargeTips.GetComponent<RechargeUI>().UpdateUI(rechargeModel);
	}

    public void Show3Dmodel(bool flag)
    {
        model3D.SetActive(flag);
    }

	/// <summary>
	/// `CloseAllPop` runs first so only the requested panel and its mask remain. Most cases then
	/// enable the panel, pick an opaque or transparent mask and subscribe a close handler on that
	/// panel's button.
	/// </summary>
	public void ShowPop(MenuPopEnum pop)
	{
        CloseAllPop();
		switch (pop) {
		
		case MenuPopEnum.CustomParaters:
			customParameters.SetActive (true);
			ShowMask(MaskEnum.Mask_Opaque);
			UIEventListener.Get(customParameterCloseButton).onClick += AddCloseButtonHandLer;
			break;

		case MenuPopEnum.Challenge:		
			challenge.SetActive (true);
			ShowMask(MaskEnum.Mask_Opaque);
			UIEventListener.Get(challengeCloseButton).onClick += AddCloseButtonHandLer;
			// These badges are only switched on here, never off. If a count is 0, the badge keeps
			// whatever state it had before.
			if(PlayerSession.getInstance().TipEverydayDutyTimes > 0)
				EverydutyRedPoint(true);
			if(PlayerSession.getInstance().TipRedBagTimes > 0)
				RedBagRedPoint(true);
			if(PlayerSession.getInstance().IsFinishGreetingCollection())
				ChengYuRedPoint(true);
			break;
		case MenuPopEnum.ExplainTips:
			ShowCloseButton(CloseButtonEnum.CloseExplainTipsButton);
			break;
		case MenuPopEnum.RankAndRedenvelops:
			rankAndRedenvelops.SetActive (true);
			ShowMask(MaskEnum.Mask_Opaque);
			UIEventListener.Get(rankCloseButton).onClick += AddCloseButtonHandLer;
			break;
		case MenuPopEnum.SignPop:
			signPop.SetActive (true);
			ShowMask(MaskEnum.Mask_TransParents);
			UIEventListener.Get(signCloseButton).onClick += AddCloseSignInButtonHandLer;
			break;
		case MenuPopEnum.SuperMaket:
			superMaket.SetActive (true);
			// Example: `IsFinishFreeLuckDrawEveryDay` 0 and `TipLuckDrawTimes` 1 gives 0 < 1, so
			// the lucky-draw badge shows. With both at 1 it is left as is.
			if (PlayerSession.getInstance ().PlayerInfo.IsFinishFreeLuckDrawEveryDay < PlayerSession.getInstance ().TipLuckDrawTimes) {
				LuckDrawRedPoint(true);
			}
			ShowMask(MaskEnum.Mask_Opaque);
			UIEventListener.Get(superMaketCloseButton).onClick += AddCloseButtonHandLer;
			break;
		case MenuPopEnum.UnClockRole:
			unClockRole.SetActive(true);
			ShowMask(MaskEnum.Mask_TransParents);
            UIEventListener.Get(unclockCloseButton).onClick += AddCloseButtonHandLer;
			break;
		// The session is marked as showing the start pop, and the music switches to the loading
		// track muted. `ShowCloseButton(ClickStart)` supplies the loading mask and wires
		// `clickStart`, whose handler undoes these steps.
		case MenuPopEnum.ClickStartGame:
            clickStartGame.SetActive(true);
			PlayerSession.getInstance().IsStartGameClickPop = true;

			// Only the non-iOS settings button is made visible and wired to open settings over the
			// start screen.
			settingButtonForIOS.SetActive(false);
			settingButton.SetActive(true);
			UIEventListener.Get (settingButton).onClick += AddSettingButtonHandLer;
			MusicManager.GetInstance().ChangeBGMusic(BGMType.LoadingBGM);
			MusicManager.GetInstance().MuteAudioSource(true);
			ShowCloseButton(CloseButtonEnum.ClickStart);
			break;
		case MenuPopEnum.Setting:
            setting.SetActive(true);
			ShowMask(MaskEnum.Mask_TransParents);
            UIEventListener.Get(settingCloseButton).onClick += AddCloseButtonHandLer;
			break;
		case MenuPopEnum.GongGao:
            gongGao.SetActive(true);
			ShowCloseButton(CloseButtonEnum.CloseGongGaoButton);
			break;
		case MenuPopEnum.Update:
            update.SetActive(true);
			ShowMask(MaskEnum.Mask_Opaque);
            UIEventListener.Get(upgradeCloseButton).onClick += AddCloseButtonHandLer;
			break;
		case MenuPopEnum.ActivityLevel:
            activityLevel.SetActive(true);
			ShowMask(MaskEnum.Mask_Opaque);
            UIEventListener.Get(activityLevelCloseButton).onClick += AddCloseButtonHandLer;
			break;
		case MenuPopEnum.PlayerInfo:
            playerInfo.SetActive(true);
			ShowMask(MaskEnum.Mask_Opaque);
            UIEventListener.Get(playerInfoCloseButton).onClick += AddCloseButtonHandLer;
			break;
		// These four result pops get a transparent mask, but no close handler is wired in this
		// method.
		case MenuPopEnum.Prize360LoginPop:
			prize360LoginPop.SetActive(true);
			ShowMask(MaskEnum.Mask_TransParents);
			break;
		case MenuPopEnum.ShowHeroUnlcokSuccess:
			showHeroUnlockSuccess.SetActive(true);
			ShowMask(MaskEnum.Mask_TransParents);
			break;
		case MenuPopEnum.ShowFinishTitleSuccess:
			showFinishTitleSuccess.SetActive(true);
			ShowMask(MaskEnum.Mask_TransParents);
			break;
		case MenuPopEnum.WeiChatSharePrizePop:
			weiChatSharePop.SetActive(true);
			ShowMask(MaskEnum.Mask_TransParents);
			break;

		case MenuPopEnum.Pet:
			pet.SetActive(true);
			ShowMask(MaskEnum.Mask_Opaque);
			UIEventListener.Get(petCloseButton).onClick += AddCloseButtonHandLer;
			break;
		case MenuPopEnum.CunZhangJiNengPrize:
			cunzhangjinengprize.SetActive(true);
			UIEventListener.Get(cunzhangjinengprizeCloseButton).onClick += AddCloseButtonHandLer;
			ShowMask(MaskEnum.Mask_Opaque);
			break;
		// No mask and no handler here. `CloseAllPop` does not hide this panel, so it is closed
		// through `SetCunZhangJiNengPop(false)`.
		case MenuPopEnum.CunZhangJiNengPrize2:
            cunzhangjinengprize2.SetActive(true);
			break;
		// No mask is shown and `CloseAllPop` does not hide this panel. `IsShowMask` was already
		// set from the wardrobe's state before it was activated here.
		case MenuPopEnum.Clothes:
			clothes.SetActive(true);
			UIEventListener.Get(clothesCloseButton).onClick += AddCloseButtonHandLer;
			break;
		default:
			break;
		}
	}
	
	public void SetCunZhangJiNengPop(bool popflag)
	{
		cunzhangjinengprize2.SetActive(popflag);
	}
	/// <summary>
	/// Pairs a mask with a close control and its handler. Values without a case leave the screen
	/// unchanged.
	/// </summary>
	public void ShowCloseButton(CloseButtonEnum cb)
	{
		switch (cb) {
		case CloseButtonEnum.CloseButton:
			topPop.SetActive(true);
			backButton.SetActive(true);
			ShowMask(MaskEnum.Mask_Opaque);
			UIEventListener.Get(backButton).onClick += AddCloseButtonHandLer;
			break;
		case CloseButtonEnum.CloseSignButton:
			ShowMask(MaskEnum.Mask_TransParents);
			closeSignButton.SetActive(true);
			UIEventListener.Get(closeSignButton).onClick += AddCloseSignInButtonHandLer;
			break;
		case CloseButtonEnum.CloseUnClockButton:
			ShowMask(MaskEnum.Mask_TransParents);
            closeUnClockButton.SetActive(true);
            UIEventListener.Get(closeUnClockButton).onClick += AddCloseButtonHandLer;
			break;
		// `clickStart` is not activated here; only its click is wired, over the loading-picture
		// mask.
		case CloseButtonEnum.ClickStart:
			ShowMask(MaskEnum.Mask_LoadingPic);

			UIEventListener.Get (clickStart).onClick += AddStartGameClickButtonHandler;
			break;
		case CloseButtonEnum.CloseSettingButton:
			ShowMask(MaskEnum.Mask_TransParents);
			closeSettingButton.SetActive(true);
			UIEventListener.Get(closeSettingButton).onClick += AddCloseButtonHandLer;
			break;
		// Both the close button and the notice button lead to the notice handler, which then opens
		// the sign-in panel.
		case CloseButtonEnum.CloseGongGaoButton:
			ShowMask(MaskEnum.Mask_TransParents);
			GongGaoButton.SetActive(true);
			UIEventListener.Get(gongGaoCloseButton).onClick += AddCloseNoticeButtonHandLer;
			UIEventListener.Get(GongGaoButton).onClick += AddCloseNoticeButtonHandLer;
			break;
		default:
			break;
		}
	}
	/// <summary>
	/// Only turns a mask on and raises `IsShowMask`; hiding is left to `CloseAllPop`. An unlisted
	/// value does nothing.
	/// </summary>
	public void ShowMask(MaskEnum me)
	{
		switch (me) {
		case MaskEnum.Mask_Opaque:
			mask_Opaque.SetActive(true);
			PlayerSession.getInstance().IsShowMask = true;
			break;
		case MaskEnum.Mask_TransParents:
			mask_TransParents.SetActive(true);
            PlayerSession.getInstance().IsShowMask = true;
			break;

		case MaskEnum.Mask_LoadingPic:
			mask_LoadingPic.SetActive(true);
            PlayerSession.getInstance().IsShowMask = true;
			break;
		default:
			break;
		}
	}

	/// <summary>
	/// Opens settings on top of the start screen without `CloseAllPop`, so the start pop stays
	/// underneath. It uses its own mask and close handler, which hide only the settings pieces.
	/// </summary>
	public void AddSettingButtonHandLer(GameObject go)
	{
		MusicManager.GetInstance().PlayUIAudio(14024);
		mask_TransParentsForSetting39.SetActive(true);
		setting.SetActive (true);
		closeSettingButton.SetActive(true);
		UIEventListener.Get(closeSettingButton).onClick += AddCloseSettingClickButtonHandler;
		// Resets the settings button group to index 0 each time it opens.
		settingButtonSelect.ChangeButton(0);
	}

	public void LuckDrawRedPoint(bool flag)
	{
		luckDrawRedPoint.SetActive(flag);
	}
	public void EverydutyRedPoint(bool flag)
	{
		everydayRedPoint.SetActive(flag);
	}
	public void RedBagRedPoint(bool flag)
	{
		redBagRedPoint.SetActive(flag);
	}
	public void ChengYuRedPoint(bool flag)
	{
		chengYuRedPoint.SetActive(flag);
	}
	/// <summary>
	/// After clearing the pops, continues the startup chain to the blessing panel, but only if a
	/// main menu panel exists.
	/// </summary>
	public void AddCloseSignInButtonHandLer(GameObject go)
	{
		
		MusicManager.GetInstance().PlayUIAudio(14024);
		CloseAllPop();
		if (MainMenuPanel.main != null)
			MainMenuPanel.main.ShowCunZhangZhuFu();
	}

	/// <summary>
	/// Closing the notice moves the chain on to the sign-in panel when `MainMenuPanel.main` is set.
	/// </summary>
	public void AddCloseNoticeButtonHandLer(GameObject go)
	{
		
		MusicManager.GetInstance().PlayUIAudio(14024);
		CloseAllPop();
		if (MainMenuPanel.main != null)
			MainMenuPanel.main.ShowSignPanel();

	}

	/// <summary>
	/// Checked by `AddCloseButtonHandLer`; a null panel is simply skipped.
	/// </summary>
	public GoldBoxPanel goldBoxPanel;

    public GoldBoxPanel goldBoxPanelEveryDuty;

	public GameObject model3D;

    /// <summary>
    /// Shared close handler for most pops. It plays the click sound even when the close is refused.
    /// </summary>
    public void AddCloseButtonHandLer(GameObject go)
	{
		MusicManager.GetInstance().PlayUIAudio(14024);

        // While either gold-box panel is opening a box, the handler returns early and the pop
        // stays open.
        if (goldBoxPanel != null && goldBoxPanel.isNowOpenGoldBox == true)
            return;

        if (goldBoxPanelEveryDuty != null && goldBoxPanelEveryDuty.isNowOpenGoldBox == true)
            return;

        CloseAllPop();
        // On the first close with the guide unfinished (0), the menu guide is shown and saved as
        // finished, so it does not run again.
        if(PlayerSession.getInstance().PlayerInfo.IsFinishGuide == 0)
        {
			MainMenuGuide.GetInstance().ShowMenuGuide();
			PlayerSession.getInstance().SaveFinishGuide();
        }
	}

	/// <summary>
	/// Reverses the start pop's setup: clears the session flag, returns to the home music and
	/// unmutes, then hands over to the notice panel.
	/// </summary>
	public void AddStartGameClickButtonHandler(GameObject go)
	{
		PlayerSession.getInstance().IsStartGameClickPop = false;
		MusicManager.GetInstance().ChangeBGMusic(BGMType.HomeBGM);
		MusicManager.GetInstance().MuteAudioSource(false);
		CloseAllPop();
		if (MainMenuPanel.main != null)
			MainMenuPanel.main.ShowNoticePanel();
	}
	
	/// <summary>
	/// Closes only the settings layer opened from the start screen, leaving the start pop and its
	/// loading mask in place.
	/// </summary>
	public void AddCloseSettingClickButtonHandler(GameObject go)
	{
		MusicManager.GetInstance().PlayUIAudio(14024);
		closeSettingButton.SetActive(false);
		mask_TransParentsForSetting39.SetActive(false);

		setting.SetActive (false);
	}
	
	//衣柜
	public void ShowClothesPanel()
	{
		// Sets `IsShowMask` without showing any mask object. `CloseAllPop` reads the wardrobe's
		// active state to keep this flag raised.
		clothes.SetActive(true);
        PlayerSession.getInstance().IsShowMask = true;
	}
	public void CloseClothesPanel()
	{
		clothes.SetActive(false);
		PlayerSession.getInstance().IsShowMask = false;
	}

	public void CloseAllPop()
	{
        // Decided before anything is hidden. While the wardrobe stays open, the flag stays true
        // even though every mask object is turned off below.
        if (clothes.activeSelf)//衣柜弹框还存在
            PlayerSession.getInstance().IsShowMask = true;
        else 
            PlayerSession.getInstance().IsShowMask = false;

        mask_Opaque.SetActive(false);
		mask_TransParents.SetActive(false);
		mask_LoadingPic.SetActive(false);
		mask_TransParentsForSetting39.SetActive(false);
		closeSignButton.SetActive(false);
		closeUnClockButton.SetActive(false);
		closeSettingButton.SetActive(false);
		closeGongGaoButton.SetActive(false);
		GongGaoButton.SetActive(false);
		topPop.SetActive (false);
		challenge.SetActive (false);
		rankAndRedenvelops.SetActive (false);
		prize360LoginPop.SetActive(false);
		showHeroUnlockSuccess.SetActive(false);
		showFinishTitleSuccess.SetActive(false);
		weiChatSharePop.SetActive(false);
		// Must be read before `signPop` is hidden two lines down. If the sign-in pop was open and
		// the guide is unfinished (0), the menu guide is shown; it is not saved as finished here.
		if(signPop.activeSelf)
		{
			if(PlayerSession.getInstance().PlayerInfo.IsFinishGuide == 0)
				MainMenuGuide.GetInstance().ShowMenuGuide();
		}
		signPop.SetActive (false);
		superMaket.SetActive (false);
		unClockRole.SetActive (false);
		clickStartGame.SetActive(false);
		setting.SetActive (false);
		gongGao.SetActive (false);
		update.SetActive (false);
		activityLevel.SetActive (false);
		playerInfo.SetActive (false);
		myyDaLiBao.SetActive(false);
		xinShouDaLiBao.SetActive(false);
		cunZhangZhuFu.SetActive(false);
		yyClothesLiBao.SetActive(false);
		teShuYouHuiLiBao.SetActive(false);
		cunZhangLiWu.SetActive(false);
		cunZhangXinFaMing.SetActive(false);
		customParameters.SetActive(false);
        rechargeTips.SetActive(false);
        pet.SetActive(false);
        // Left untouched by this method: `clothes`, `cunzhangjinengprize2` and `model3D`.
        cunzhangjinengprize.SetActive(false);

	}

	/// <summary>
	/// Clears the screen, then shows one gift panel, always over the transparent mask. An unlisted
	/// value leaves only the cleared screen.
	/// </summary>
	public void ShowLiBao(LiBaoZhuFuEnum libao)
	{
		CloseAllPop ();
		switch (libao) {
		case LiBaoZhuFuEnum.CunZhangZhuFu:
			ShowMask(MaskEnum.Mask_TransParents);
			cunZhangZhuFu.SetActive(true);
			break;
		case LiBaoZhuFuEnum.MYYDaLiBao:
			ShowMask(MaskEnum.Mask_TransParents);
			myyDaLiBao.SetActive(true);
			break;
		case LiBaoZhuFuEnum.XinShouLiBao:
			ShowMask(MaskEnum.Mask_TransParents);
			xinShouDaLiBao.SetActive(true);
			break;
		case LiBaoZhuFuEnum.XYYNewYearClothes:
			ShowMask(MaskEnum.Mask_TransParents);
			yyClothesLiBao.SetActive(true);
			break;
		case LiBaoZhuFuEnum.TeShuYouHuiLiBao:
			ShowMask(MaskEnum.Mask_TransParents);
			teShuYouHuiLiBao.SetActive(true);
			break;
		case LiBaoZhuFuEnum.CunZhangLiWu:
			ShowMask(MaskEnum.Mask_TransParents);
			cunZhangLiWu.SetActive(true);
			break;
		case LiBaoZhuFuEnum.CunZhangXinFaMing:
			ShowMask(MaskEnum.Mask_TransParents);
			cunZhangXinFaMing.SetActive(true);
			break;
		default:
			break;
		}

	}
	/// <summary>
	/// Every listed gift value closes through `CloseAllPop`, so closing one gift also hides any
	/// other pop. An unlisted value does nothing.
	/// </summary>
	public void CloseLiBao(LiBaoZhuFuEnum libao)
	{
		switch (libao) {
		case LiBaoZhuFuEnum.CunZhangZhuFu:
			CloseAllPop();
			
			break;
		case LiBaoZhuFuEnum.MYYDaLiBao:
			CloseAllPop();
			break;
		case LiBaoZhuFuEnum.XinShouLiBao:
			CloseAllPop();
			break;
		case LiBaoZhuFuEnum.XYYNewYearClothes:
			CloseAllPop();
			break;
		case LiBaoZhuFuEnum.TeShuYouHuiLiBao:
			CloseAllPop();
			break;
		case LiBaoZhuFuEnum.CunZhangLiWu:
			CloseAllPop();
			break;
		case LiBaoZhuFuEnum.CunZhangXinFaMing:
			CloseAllPop();
			break;
		default:
			break;
		}

	}
}
