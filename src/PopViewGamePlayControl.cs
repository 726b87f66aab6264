/*
 * Shows and hides the gameplay scene's pop-up panels by switching their GameObjects on and off. It
 * keeps one static reference so other scripts can reach it through getInstance once Awake has run.
 * The store and upgrade pop-ups share a top bar and an opaque mask, refresh the gold and diamond
 * labels from PlayerSession when they open, and rewire their close button on each opening. Closing
 * the store from running gameplay starts a frame-counted countdown, which then restores
 * Time.timeScale, unpauses GamePlay and re-enables items and the UI panel. The victory pop-up
 * wires its buttons to a handler that resets the session and loads the Menu level.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PopViewGamePlayControl
	: GameBasePanel
{
	#region enum field

	#endregion
	
	#region public field
	
	public GameObject mask_Oqaque;
	public GameObject mask_Transparent;
	public GameObject mask_Oqaque20;
	public GameObject upgrade;
	public GameObject superMaket;
	public GameObject FreeReborn;
	public GameObject revive;
	public GameObject settlement;
	public GameObject everyDayDuty;
	public GameObject victory;
	public GameObject failure;
	public GameObject rechargeTips;
	public GameObject tiaoZhanChengGong;
	public GameObject riskLevelGameObject;
	public GameObject reliveRiskLevel;
	public GameObject showFinishTitle;
	public GameObject showUnlockHeroSuccess;
	public GameObject weiChatSharePrize;
	public GameObject cunZhangZhuFu;
	public GameObject myyDaLiBao;
	public GameObject xinShouDaLiBao;
	public GameObject yyClothesLiBao;
	
	public GameObject topPop;
	public GameObject backButton;
	public GameObject victoryCloseButton;

	public UILabel starLabel;
	public UILabel gemLabel;
	
	public GameObject model3D;

	//superMaketPop
	public GameObject superMaketCloseButton;
	public GameObject upgradeCloseButton;

	public ButtonSelect superMaketButtonSelect;
	public UISprite timeSprite;

	public GoldBoxPanel goldBoxPanel;

	#endregion
	
	#region private field
	
	#endregion
	
	/// <summary>
	/// Signature of the listeners told when NewCountDown finishes; the flag passes on the value
	/// that was given to StartNewCountDown.
	/// </summary>
	public delegate void CountDownDelegate(Boolean isSuperRelive);

	/// <summary>
	/// Raised only at the end of NewCountDown, never by CountDown.
	/// </summary>
	public event CountDownDelegate CountDownHandler;

	/// <summary>
	/// Awake sets this to the latest instance to wake; getInstance returns null until then.
	/// </summary>
	private static PopViewGamePlayControl instance = null;

	public static PopViewGamePlayControl getInstance()
	{
		return instance;
	}

	private void Awake()
	{
		instance = this;
	}

	public void ShowRechargeTips(RechargeModel rechargeModel)
	{
		rechargeTips.SetActive(true);
		// The model stays hidden until Show3Dmodel(true) is called; this method never turns it
		// back on.
		if(model3D.activeSelf)
		{
			Show3Dmodel(false);
		}
		rechargeTips.GetComponent<RechargeUI>().UpdateUI(rechargeModel);
	}
	public void Show3Dmodel(Boolean flag)
	{
		model3D.SetActive(flag);
	}
	
	/// <summary>
	/// Closes the store and upgrade panels together with the mask and top bar. While the gold box
	/// is opening it returns after the click sound and leaves every panel as it is. If the session
	/// flag IsShowPause is set, the daily duty panel is shown again and the flag is cleared.
	/// </summary>
	private void BackButtonHandler(GameObject go)
	{
		MusicManager.GetInstance().PlayUIAudio(MusicEnum.buttonClick);

		if(goldBoxPanel.isNowOpenGoldBox)
		{
			return;
		}

		if(PlayerSession.getInstance().IsShowPause)
		{
			everyDayDuty.SetActive(true);
			PlayerSession.getInstance().IsShowPause = false;
		}
		mask_Oqaque.SetActive(false);
		topPop.SetActive(false);
		upgrade.SetActive(false);
		superMaket.SetActive(false);
	}

	/// <summary>
	/// Leaves gameplay for the menu. It marks the session as coming from gameplay, restarts the
	/// hero controller and resets the session data. It then loads the level 0.3 seconds later
	/// through Invoke, which finds LoadLevel by its name, so renaming that method breaks the call.
	/// </summary>
	private void CloseButtonButtonHandler(GameObject go)
	{
		MusicManager.GetInstance().PlayUIAudio(MusicEnum.buttonClick);

		PlayerSession.getInstance().IsFromGamePlayToMainMenu = true;
		PlayerSession.getInstance().heroMoveController.RestartGamePlay();
		PlayerSession.getInstance().ResetSessionData();
		Invoke("LoadLevel",0.3f);
	}
	private void LoadLevel()
	{
		LoadingController.Instance.SwitchLevel("Menu" , false);
	}
	public void ShowRevivePop()
	{
		revive.SetActive(true);

		// The help voice on NewRelivePanel is scheduled 6 seconds ahead, by method name, and only
		// when no activity is running (NowActivityId 0).
		if( PlayerSession.getInstance().NowActivityId ==0)
			revive.GetComponent<NewRelivePanel>().Invoke("playHelpVoice", 6f);
	}

	public void ShowFreeRebornPop()
	{
		FreeReborn.SetActive(true);
	}
	public void CloseRevivePop()
	{
		revive.SetActive(false);
	}

	public void ShowSettlementPop()
	{
		settlement.SetActive(true);
	}
	
	public void ShowUpgradePop()
	{
		topPop.SetActive(true);

		// The listener is cleared first so that repeated openings don't stack CloseUpgradePop,
		// which would otherwise run once for every earlier opening on a single click.
		if(UIEventListener.Get(upgradeCloseButton).onClick != null)
		{
			UIEventListener.Get(upgradeCloseButton).onClick = null;
		}

		UIEventListener.Get(upgradeCloseButton).onClick += CloseUpgradePop;

		OnShowTotalWealth();

		mask_Oqaque.SetActive(true);
		upgrade.SetActive(true);
	}

	public void CloseUpgradePop(GameObject go)
	{
		MusicManager.GetInstance().PlayUIAudio(MusicEnum.buttonClick);

		topPop.SetActive(false);
		mask_Oqaque.SetActive(false);
		upgrade.SetActive(false);
	}
	
	public void ShowSuperMaketPop()
	{
		// GamePlayShowSuperMaketPop binds a different handler to the same close button, so any
		// earlier handler is dropped before CloseSuperMaketPop is bound.
		if(UIEventListener.Get(superMaketCloseButton).onClick != null)
		{
			UIEventListener.Get(superMaketCloseButton).onClick = null;
		}
		
		UIEventListener.Get(superMaketCloseButton).onClick += CloseSuperMaketPop;
		topPop.SetActive(true);
		OnShowTotalWealth();
		mask_Oqaque.SetActive(true);
		superMaket.SetActive(true);
		superMaketButtonSelect.ChangeButton(0);
		// This flag stays true until CloseSuperMaketPop clears it.
		PlayerSession.getInstance ().IsViewSuperMaketOnPausePop = true;
	}
	public void CloseSuperMaketPop(GameObject go)
	{
		MusicManager.GetInstance().PlayUIAudio(MusicEnum.buttonClick);

		// Uses the same gold box guard and daily duty restore as BackButtonHandler, and also
		// clears the store flag.
		if(goldBoxPanel.isNowOpenGoldBox)
		{
			return;
		}
		if(PlayerSession.getInstance().IsShowPause)
		{
			everyDayDuty.SetActive(true);
			PlayerSession.getInstance().IsShowPause = false;
		}
		mask_Oqaque.SetActive(false);
		topPop.SetActive(false);
		upgrade.SetActive(false);
		superMaket.SetActive(false);
		PlayerSession.getInstance ().IsViewSuperMaketOnPausePop = false;
	}
	/// <summary>
	/// Opens the store from running gameplay. Audio is muted here and turned back on by
	/// StartCountDownTime once the close button reaches GamePlayBackButtonHandler.
	/// </summary>
	public void GamePlayShowSuperMaketPop()
	{
		MusicManager.GetInstance().PlayUIAudio(MusicEnum.buttonClick);

		if(UIEventListener.Get(superMaketCloseButton).onClick != null)
		{
			UIEventListener.Get(superMaketCloseButton).onClick = null;
		}
		
		UIEventListener.Get(superMaketCloseButton).onClick += GamePlayBackButtonHandler;
		topPop.SetActive(true);
		OnShowTotalWealth();
		mask_Oqaque.SetActive(true);
		superMaket.SetActive(true);
		superMaketButtonSelect.ChangeButton(0);
		MusicManager.GetInstance().CloseAllAudioSource();
	}
	
	public void GamePlayBackButtonHandler(GameObject go)
	{
		MusicManager.GetInstance().PlayUIAudio(MusicEnum.buttonClick);

		// Unlike the pause-store close, this path leaves the daily duty panel alone and resumes
		// the game through the countdown.
		if(goldBoxPanel.isNowOpenGoldBox)
		{
			return;
		}

		mask_Oqaque.SetActive(false);
		topPop.SetActive(false);
		upgrade.SetActive(false);
		superMaket.SetActive(false);
		StartCountDownTime();
	}
	
	/// <summary>
	/// Copies the gold coin and diamond counts from PlayerSession into the top bar labels, then has
	/// GamePlayPanelController refresh its own item counts.
	/// </summary>
	public void OnShowTotalWealth()
	{
		//显示金币
		starLabel.text = PlayerSession.getInstance().GetItemModelById(PlayerSession.getInstance().GoldCoinItemId).getCount().ToString();
		//显示水晶
		gemLabel.text = PlayerSession.getInstance().GetItemModelById(PlayerSession.getInstance().DiamondItemId).getCount().ToString();

		GamePlayPanelController.getInstance().UpdateItemCountInGamePlayPanel();
	}

	public void ShowEveryDayDutyPop()
	{
		everyDayDuty.SetActive(true);
	}
	
	public void CloseEveryDayDutyPop()
	{
		everyDayDuty.SetActive(false);
	}

	public void StartCountDownTime()
	{
		MusicManager.GetInstance().OpenAllAudioSource();

		// With a count of 2 this lasts about 100 frames, because the coroutine counts frames
		// rather than time.
		StartCoroutine(CountDown(2f));
	}
	
	/// <summary>
	/// Adds 0.02 per frame instead of measuring elapsed time, so its length depends on the frame
	/// count and Time.timeScale has no effect on it. With a count of 2 the sprite starts at 3,
	/// switches to 2 once dealTime passes 0.667 (frame 34), switches to 1 past 1.333 (frame 67),
	/// and the loop ends near frame 100. The two flags make each switch happen only once.
	/// </summary>
	IEnumerator CountDown(float count)
	{
		timeSprite.gameObject.SetActive(true);
		timeSprite.spriteName = "N115_CountDown_3";

		bool isTwo = false;
		bool isThree = false;
		float dealTime = 0f;
		while(dealTime < count)
		{
			dealTime += 0.02f;

			if(dealTime > count / 3f && !isTwo)
			{
				timeSprite.spriteName = "N115_CountDown_2";
				isTwo = true;
			}

			if(dealTime > count / 3f * 2f && !isThree)
			{
				timeSprite.spriteName = "N115_CountDown_1";
				isThree = true;
			}

			yield return null;
		}

		// The game resumes only after the digits finish: normal speed is restored, GamePlay is
		// unpaused, and the item-use and UI panel flags are turned back on.
		timeSprite.gameObject.SetActive(false);
		Time.timeScale = 1f;
		GamePlay.main.GamePause(false);
		PlayerSession.getInstance().IsCanUseItem = true;
		PlayerSession.getInstance().IsShowUIPanel = true;
	}

	public void StartNewCountDown(bool isSuperRelive)
	{
		MusicManager.GetInstance().OpenAllAudioSource();
		
		StartCoroutine(NewCountDown(isSuperRelive));
	}
	
	/// <summary>
	/// Runs the same count as CountDown with a fixed length of 2, then passes isSuperRelive to any
	/// CountDownHandler listeners.
	/// </summary>
	IEnumerator NewCountDown(bool isSuperRelive)
	{
		timeSprite.gameObject.SetActive(true);
		timeSprite.spriteName = "N115_CountDown_3";
		
		bool isTwo = false;
		bool isThree = false;
		float count=2f;
		float dealTime = 0f;
		while(dealTime < count)
		{
			dealTime += 0.02f;
			
			if(dealTime > count / 3f && !isTwo)
			{
				timeSprite.spriteName = "N115_CountDown_2";
				isTwo = true;
			}
			
			if(dealTime > count / 3f * 2f && !isThree)
			{
				timeSprite.spriteName = "N115_CountDown_1";
				isThree = true;
			}
			
			yield return null;
		}
		
		timeSprite.gameObject.SetActive(false);
		Time.timeScale = 1f;
		GamePlay.main.GamePause(false);
		PlayerSession.getInstance().IsCanUseItem = true;
		PlayerSession.getInstance().IsShowUIPanel = true;
		
		// The event is null when nothing has subscribed, and the check avoids a
		// NullReferenceException.
		if(CountDownHandler != null)
		{
			CountDownHandler(isSuperRelive);
		}
	}
	
	public void ShowLiBao(LiBaoZhuFuEnum libao)
	{
		// Each known gift type turns on the shared transparent mask and its own panel; any other
		// value does nothing.
		switch(libao)
		{
		case LiBaoZhuFuEnum.CunZhangZhuFu:
			mask_Transparent.SetActive(true);
			cunZhangZhuFu.SetActive(true);
			break;
		case LiBaoZhuFuEnum.MYYDaLiBao:
			mask_Transparent.SetActive(true);
			myyDaLiBao.SetActive(true);
			break;
		case LiBaoZhuFuEnum.XinShouLiBao:
			mask_Transparent.SetActive(true);
			xinShouDaLiBao.SetActive(true);
			break;
		case LiBaoZhuFuEnum.XYYNewYearClothes:
			mask_Transparent.SetActive(true);
			yyClothesLiBao.SetActive(true);
			break;
		default:
			break;
		}	
	}

	public void CloseLiBao(LiBaoZhuFuEnum libao)
	{
		// Closing any one type also hides the shared transparent mask.
		switch(libao)
		{
		case LiBaoZhuFuEnum.CunZhangZhuFu:
			mask_Transparent.SetActive(false);
			cunZhangZhuFu.SetActive(false);
			break;
		case LiBaoZhuFuEnum.MYYDaLiBao:
			mask_Transparent.SetActive(false);
			myyDaLiBao.SetActive(false);
			break;
		case LiBaoZhuFuEnum.XinShouLiBao:
			mask_Transparent.SetActive(false);
			xinShouDaLiBao.SetActive(false);
			break;
		case LiBaoZhuFuEnum.XYYNewYearClothes:
			mask_Transparent.SetActive(false);
			yyClothesLiBao.SetActive(false);
			break;
		default:
			break;
		}
	}

	public void ShowVictoryPop()
	{
		topPop.SetActive(true);
		// The backButton listener is replaced, while the victoryCloseButton handler is added to
		// whatever that button already holds. Both lead to CloseButtonButtonHandler.
		if(UIEventListener.Get(backButton).onClick != null)
		{
			UIEventListener.Get(backButton).onClick = null;
		}

		UIEventListener.Get(backButton).onClick += CloseButtonButtonHandler;
		UIEventListener.Get(victoryCloseButton).onClick += CloseButtonButtonHandler;
		OnShowTotalWealth();
		mask_Oqaque20.SetActive(true);
		ShowTiaoZhanChengGong(false);
		victory.SetActive(true);
	}
	
	public void CloseVictoryPop()
	{
		victory.SetActive(false);
	}
	
	public void ShowFailurePop()
	{
		failure.SetActive(true);
	}
	public void CloseFailurePop()
	{
		failure.SetActive(false);
	}

	public void ShowFinishTitlePop()
	{
		showFinishTitle.SetActive(true);
	}
	public void CloseFinishTitlePop()
	{
		showFinishTitle.SetActive(false);
	}

	public void ShowUnlockHeroSuccessPop()
	{
		showUnlockHeroSuccess.SetActive(true);
	}
	public void CloseUnlockHeroSuccessPop()
	{
		showUnlockHeroSuccess.SetActive(false);
	}

	public void ShowWeiChatPrizePop()
	{
		weiChatSharePrize.SetActive(true);
	}
	public void CloseWeiChatPrizePop()
	{
		weiChatSharePrize.SetActive(false);
	}

	public void ShowTiaoZhanChengGong(bool flag)
	{
		tiaoZhanChengGong.SetActive(flag);
	}

	public void ShowOrCloseReliveRiskLevel(bool flag)
	{
		if(flag)
		{
			// When showing, it schedules playHelpVoice on the panel's NewRelivePanel 6 seconds
			// ahead, by method name, before activating the panel.
			reliveRiskLevel.GetComponent<NewRelivePanel>().Invoke("playHelpVoice", 6f);
		}
		reliveRiskLevel.SetActive(flag);
	}
	public void ShowRiskLevelPop()
	{
		riskLevelGameObject.SetActive(true);
	}

	public void CloseRiskLevelPop()
	{
		riskLevelGameObject.SetActive(false);
	}
}
