/*
 * Runs the main menu screen. Awake stores the panel in the static main field, clears session flags
 * left from an earlier scene and raises first-visit red dots. Start wires the NGUI buttons to
 * handlers, fills the wealth and player labels, picks the hero index, and decides which guide,
 * pack or pop to raise without a click. Most handlers play a click sound and then open either a
 * PopViewCloseControl pop or a PanelController popup placed at an anchor plus the pressed button's
 * offset. State lives in the PlayerSession singleton. StartGameHandler either loads the PlayGame
 * scene or sends a locked outfit to a pack, an SMS purchase or the unlock pop, and the purchase
 * callbacks grant items.
 */
using System.Collections.Generic;
using System.Collections;
using System;
using UnityEngine;
using System.Linq;

public class MainMenuPanel : GameBasePanel {

    /// <summary>
    /// Zero-based hero position chosen in Start and written straight back to
    /// PlayerSession.CurrentHeroIndex, the same index StartGameHandler derives as a hero's order
    /// minus one.
    /// </summary>
    private int heroIndex;

    /// <summary>
    /// Set to the newest instance in Awake. BuyXYYNewYearClothesSuccess reaches the panel through
    /// this field rather than through its own instance, and it skips its menu refresh when the
    /// field is null.
    /// </summary>
    public static MainMenuPanel main = null;

    public UnityEngine.GameObject n115_superMaketButton;
    public UnityEngine.GameObject n115_dutyButton;
    public UnityEngine.GameObject n115_challengeButtonActivityLevel;
    public UnityEngine.GameObject n115_rankButton;
    public UnityEngine.GameObject n115_rechargeButton;
    public UnityEngine.GameObject n115_playerInfoButton;
    public UnityEngine.GameObject n115_redevenploesButton;
    public UnityEngine.GameObject customParametersButton;
    public UnityEngine.GameObject petButton;
    public UnityEngine.GameObject petRedpoint;
    /// <summary>
    /// Key for the pet red dot in EncryptedPlayerPrefs, read with notFinishpetRedpoint (0) as the
    /// fallback. A value equal to that fallback means the pet button has not been pressed yet, and
    /// PetButtonHandler stores 1 to end that state.
    /// </summary>
    private string petRedpointID = "isFinishpetRedpoint";
    private int notFinishpetRedpoint = 0;
    public UnityEngine.GameObject clothesButton;
    public UnityEngine.GameObject clothesRedpoint;
    /// <summary>
    /// Same scheme as the pet dot, for the clothes button: fallback 0 means not yet pressed, and
    /// ClothesButtonHandler stores 1.
    /// </summary>
    private string clothesRedpointID = "isFinishclothesRedpoint";
    private int notFinishclothesRedpoint = 0;
    /// <summary>
    /// The index passed to ChangeButton on these selectors chooses the entry a pop opens on; the
    /// handlers below pass 0, 1 or 2, and different buttons can open the same pop on different
    /// entries.
    /// </summary>
    public ButtonSelect rankAndRedenvelopesButtonSelect;
    public ButtonSelect superMaketButtonSelect;
    public ButtonSelect challengeButtonSelect;
    public ButtonSelect settingButtonSelect;
    public UISprite n115_playerTitleSprite;
    public UILabel n115_playerNickNameLabel;
    public UILabel todayHighScore;
    public UILabel n115_playerRedBagNumLabel;
    public UnityEngine.GameObject n115_xinShouLiBaoButton;
    public UnityEngine.GameObject n115_cunZhangZhuFuButton;
    public UILabel n115_cunZhangZhuFuName;
    public UnityEngine.GameObject n115_xyyClothesButton;
    public UnityEngine.GameObject n115_activeButton;
    public UnityEngine.GameObject n115_360LoginButton;
    public UnityEngine.GameObject n115_BeiJing;
    public UnityEngine.GameObject n301_MainMenuBeiJing;
    public UnityEngine.GameObject n204_TeShuYouHuiButton;
    public UnityEngine.GameObject CunZhangJiNengPrize;

    public Transform toolsMenu;
    public Transform awardMenu;
    public Transform goldCoinMenu;  
    public Transform diamodnMenu;    
    public Transform upgardeMenu;
	public Transform upgardeMenu2;
	public Transform upgardeMenu3;
	public Transform upgardeMenu4;
	public UILabel UpgradeText;

    public Transform HelpAndNoticeMenu;
    public Transform StartGameHandlerMenu;
    public Transform activityButton;
     public Transform dutyButton ;
     public Transform luckDrawButton;
     public Transform bargainGiftButton;

    public UnityEngine.GameObject selectRolePrefab;
        public Transform playHeroVoice;
        public Transform rankListMenu;
        public Transform playerInfoMenu;

        public UILabel goldCoinLabel;
        public UILabel diamondLabel;

        public UILabel playerLevelLabel;
        public UILabel playerTitleLabel;

        public UnityEngine.GameObject upgradeOneSkill;
        public UnityEngine.GameObject upgradeTwoSkill;
        public UnityEngine.GameObject unLockOneSkill;
        public UnityEngine.GameObject unLockTwoSkill;     

        public UILabel myTopScoreLabel;

        public Transform picViewPanel;

        //The anchor represents the basic anchor point.
        public Transform leftBottomAnchor;
        /// <summary>
        /// Each popup position below is one of these anchors plus a button's local position, so
        /// moving an anchor shifts every popup computed from it.
        /// </summary>
        public Transform rightBottomAnchor;
        public Transform leftTopAnchor;
        public Transform rightTopAnchor;

        public Transform centerAnchor;

        public Transform diamand;
        /// <summary>
        /// goldCoin is the offset base OpenRechargeMenuHandler adds for both the gold and the
        /// diamond button.
        /// </summary>
        public Transform goldCoin;

        public Transform board;
        
        /// <summary>
        /// Filled in Start with six fixed local positions; it is cleared there first, so a second
        /// Start run would not append duplicates.
        /// </summary>
        List<UnityEngine.Vector3> heroPositionList = new List<UnityEngine.Vector3>();

        /// <summary>
        /// Id of the hero the menu shows, cached from PlayerSession.selectHeroId by OnShowHeroInfo
        /// and NowHeroFingerDown. The upgrade and unlock handlers read this cached value, so it can
        /// trail selectHeroId until one of those two methods runs.
        /// </summary>
        private int nowHeroId;
        /// <summary>
        /// Target scale for RoleSelectScaleToBig; the value 2 doubles the object's size from scale
        /// 1.
        /// </summary>
        private float zoomRatio = 2f;

        public MainMenuGuide mainMenuGuide;


        /// <summary>
        /// ChangeHeroSelectPoint indexes this list by CurrentHeroIndex.
        /// </summary>
        public List<UnityEngine.GameObject> heroSelectPointList = new List<UnityEngine.GameObject>();
        /// <summary>
        /// ShowLockHero indexes this list by each type-0 hero's position in order, so it needs at
        /// least one entry per such hero or it throws.
        /// </summary>
        public List<UnityEngine.GameObject> heroLockPointList = new List<UnityEngine.GameObject>();

	
	void Awake()
    {
        // Registering here, before any Start runs, lets the purchase callbacks find the panel
        // through main.
        main = this;
        // Clears the mask, victory and activity type left over from an earlier scene;
        // StartGameHandler and RiskButtonHandler set IsShowMask back to true.
        PlayerSession.getInstance().IsShowMask = false;
        PlayerSession.getInstance().IsVictory = false;
        ActivityController.GetInstance().type = ActivityTypeEnum.None;
        // The more-games button is hidden on every load, while customParametersButton is forced
        // visible.
        moreGame.gameObject.SetActive(false);
        customParametersButton.SetActive(true);
        //check360Login 
        if(PlayerSession.getInstance().PlayerInfo.IsGet360LoginPrize == 0)
        {
            // The 360 login button stays visible only while IsGet360LoginPrize is 0;
            // Close360LoginPrizeButton can hide it later in the same scene.
            n115_360LoginButton.SetActive(true);
        }
        else
        {
            n115_360LoginButton.SetActive(false);
        }

	    if(EncryptedPlayerPrefs.GetInt(petRedpointID,notFinishpetRedpoint)==notFinishpetRedpoint)
	    {
	        // This only turns the dot on; the dot is turned off by PetButtonHandler on the first
	        // press.
	        petRedpoint.SetActive(true);
	    }

	    if(EncryptedPlayerPrefs.GetInt(clothesRedpointID,notFinishclothesRedpoint)==notFinishclothesRedpoint)
	    {
	        // Same first-press rule for the clothes dot, cleared by ClothesButtonHandler.
	        clothesRedpoint.SetActive(true);
	    }
    }

        /// <summary>
        /// unClockorStart and guideBlackBackSprite are shown and hidden as a pair by
        /// ShowUnClockOrStart, UnClockButtonHandler and CloseButtonHandler.
        /// </summary>
        public UnityEngine.GameObject unClockorStart;
        public Transform unClockButton;
        public Transform startButton;
        public UnityEngine.GameObject guideBlackBackSprite;
        public Transform closeButton;
        /// <summary>
        /// quitPanel with its confirm and cancel buttons; ShowQuitPanel and HiddenQuitPanel toggle
        /// it together with guideBlackBackSprite.
        /// </summary>
        public UnityEngine.GameObject quitPanel;
        public UnityEngine.GameObject sureQuitButton;
        public UnityEngine.GameObject consoleQuitButton;
        public Transform moreGame;
        public Transform challengeButton;
        /// <summary>
        /// Red dots set from Start and through the RedPointOnMainMenu setters further down.
        /// </summary>
        public UnityEngine.GameObject luckDrawRedPoint;
        public UnityEngine.GameObject everydayDutyRedPoint;
        public UnityEngine.GameObject redBageRedPoint;
        public UnityEngine.GameObject alertNameRedPoint;
        public UnityEngine.GameObject cuXiaoRedPoint;
        public UnityEngine.GameObject customRedPoint;
        public UnityEngine.GameObject selectHeroNext;
        public UnityEngine.GameObject selectHeroPrevious;
        public UnityEngine.GameObject backMenuButton;
        public UnityEngine.GameObject riskButton;
        public UnityEngine.GameObject kefuButton;
        public UnityEngine.GameObject settingButton;
        public UnityEngine.GameObject ShowHeroDescButton;
        public HeroPetTipsPanel showHero_PetTips;

        /// <summary>
        /// Transform that RoleSelectScaleToBig scales up; it must be set before that coroutine
        /// starts.
        /// </summary>
        private Transform nowObject;

        private Transform oldSelectRole;

    void Start()
    {
            // UIEventListener.Get fetches or attaches NGUI's listener on each object. Handlers are
            // added with +=, so every Start run adds one more subscription per button.
            UIEventListener.Get(n115_superMaketButton).onClick += N115_ShowSuperMaketHandler;
            UIEventListener.Get(n115_dutyButton).onClick += N115_DutyButtonHandler;
            UIEventListener.Get(n115_challengeButtonActivityLevel).onClick += N115_ChallengeActivityLevelButtonHandler;
            UIEventListener.Get(n115_rankButton).onClick += N115_RankButtonHandler;
            UIEventListener.Get(n115_rechargeButton).onClick += N115_RechargeButtonHandler;
            UIEventListener.Get(n115_playerInfoButton).onClick += N115_PlayerInfoButtonHandler;
            UIEventListener.Get(n115_xinShouLiBaoButton).onClick += N115_ShowXinShouLiBaoHandler;
            UIEventListener.Get(n115_cunZhangZhuFuButton).onClick += N115_ShowCunZhangLiBaoHandler;
            UIEventListener.Get(n115_xyyClothesButton).onClick += N115_ShowXyyClothesLiBaoHandler;
            UIEventListener.Get(n115_360LoginButton).onClick += N115_360LoginPrizeHandler;
            UIEventListener.Get(n204_TeShuYouHuiButton).onClick += N204_TeShuYouHuiHandler;
            UIEventListener.Get(n115_redevenploesButton).onClick += N115_RedevenploesButtonHandler;
            UIEventListener.Get(customParametersButton).onClick += CustomParametersButtonHandler;
            UIEventListener.Get(selectHeroNext).onClick += SelectHeroNextButtonHandler;
            UIEventListener.Get(selectHeroPrevious).onClick += SelectHeroPreviousButtonHandler;
            UIEventListener.Get(backMenuButton).onClick += BackMenuButtonHandler;
            UIEventListener.Get(riskButton).onClick += RiskButtonHandler;
            UIEventListener.Get(kefuButton).onClick += KeFuButtonHandler;
            UIEventListener.Get(settingButton).onClick += SettingButtonHandler;
            UIEventListener.Get(petButton).onClick += PetButtonHandler;
            UIEventListener.Get(clothesButton).onClick += ClothesButtonHandler;
            UIEventListener.Get(CunZhangJiNengPrize).onClick += CunZhangJiNengGiftHandler;



	        // The cast requires showHero_PetTips to be a PanelUIEventListenerRemote at run time;
	        // otherwise it throws InvalidCastException and the rest of Start does not run.
	        UIEventListener.Get(ShowHeroDescButton).onClick += ((PanelUIEventListenerRemote)showHero_PetTips).OpenPanel;

            AndroidSDKManager.GetInstance().FullScreen();

            // Decides between the special offer and red envelopes buttons before the automatic
            // pops below. The one-time special pack pop further down records a buy count of 1,
            // which still keeps the special button visible.
            ShowTeShuYouHuiIcon();
            
            n115_BeiJing.SetActive(false);
            n301_MainMenuBeiJing.SetActive(false);
        
	        n115_activeButton.SetActive(false);
            
        // Cleared first so the six positions appear exactly once.
        heroPositionList.Clear();
        heroPositionList.Add(new UnityEngine.Vector3(0,250,0));
        heroPositionList.Add(new UnityEngine.Vector3(120,230,0));
        heroPositionList.Add(new UnityEngine.Vector3(240,230,0));
        heroPositionList.Add(new UnityEngine.Vector3(500,230,0));
        heroPositionList.Add(new UnityEngine.Vector3(-240,230,0));
        heroPositionList.Add(new UnityEngine.Vector3(-120,230,0));

        UIEventListener.Get(toolsMenu.gameObject).onClick    += OpenToolsPopupHandler;

        UIEventListener.Get(StartGameHandlerMenu.gameObject).onClick += StartGameHandler;
        UIEventListener.Get(sureQuitButton.gameObject).onClick += SureQuitButtonHandler;
        UIEventListener.Get(consoleQuitButton.gameObject).onClick += ConsoleQuitButtonHandler;
        UIEventListener.Get(closeButton.gameObject).onClick += CloseButtonHandler;

        UIEventListener.Get(bargainGiftButton.gameObject).onClick += OpenAwardPopupHandler;
        UIEventListener.Get(upgardeMenu.gameObject).onClick += OpenUpgardePopupHandler;
	    // All four upgrade menus share OpenUpgardePopupHandler, which places its popup from
	    // upgardeMenu whichever of them was pressed.
	    UIEventListener.Get(upgardeMenu2.gameObject).onClick+=OpenUpgardePopupHandler;
	    UIEventListener.Get(upgardeMenu3.gameObject).onClick+=OpenUpgardePopupHandler;
	    UIEventListener.Get(upgardeMenu4.gameObject).onClick+=OpenUpgardePopupHandler;
        UIEventListener.Get(activityButton.gameObject).onClick += OpenActivityPopupHandler;
        UIEventListener.Get(dutyButton.gameObject).onClick += OpenDutyPopupHandler;
        UIEventListener.Get(luckDrawButton.gameObject).onClick += OpenLuckDrawPopupHandler;
        UIEventListener.Get(awardMenu.gameObject).onClick += ChallengeHandler;

        UIEventListener.Get(HelpAndNoticeMenu.gameObject).onClick += OpenHelpAndNoticePopupHandler;

        // Gold and diamond buttons share one handler and one popup.
        UIEventListener.Get(goldCoinMenu.gameObject).onClick    += OpenRechargeMenuHandler;
        UIEventListener.Get(diamodnMenu.gameObject).onClick += OpenRechargeMenuHandler;
        UIEventListener.Get(playHeroVoice.gameObject).onClick   +=  ClickHeroPlayVoiceHandler;
        // rankListMenu, playerInfoMenu and challengeButton all open the rank list panel through
        // the same handler.
        UIEventListener.Get(rankListMenu.gameObject).onClick    +=  OpenRankListMenuHandler;
        UIEventListener.Get(playerInfoMenu.gameObject).onClick  += OpenRankListMenuHandler;
        UIEventListener.Get(moreGame.gameObject).onClick        +=  MoreGameHandler;
        UIEventListener.Get(challengeButton.gameObject).onClick += OpenRankListMenuHandler;


        // Labels are filled before the hero index and the automatic pops are decided, so they
        // already show current values when a pop opens.
        OnShowTotalWealth();
        OnShowPlayerLever();

        // Throws if heroLockPointList holds fewer entries than there are type-0 heroes in the
        // config.
        ShowLockHero();

        UpdateGiftButton();
        //UnClock Hero when times play is six times
        if(PlayerSession.getInstance().PlayGameTimes%6 == 0 && PlayerSession.getInstance().PlayGameTimes != 0)
        {
            // Reached on every sixth game start (PlayGameTimes 6, 12, 18 and so on, counted up in
            // StartGameHandler). The menu then jumps to the first still-locked hero in the fixed
            // check order 1005, 1003, 1002, 1004, 1006, 1001, which maps to indices 3, 2, 1, 4, 5,
            // 0. For example, at 12 plays with 1005 unlocked and 1003 locked, heroIndex becomes 2.
            // If all six are unlocked, the saved index is kept. Each GetHeroModelById result is
            // dereferenced directly, so every id checked must exist in the session.
            var xiaoqiao = PlayerSession.getInstance().GetHeroModelById(1005);
            if(xiaoqiao.IsUnLock == 0)
            {
                heroIndex = 3;
            }
            else
            {
                var luo = PlayerSession.getInstance().GetHeroModelById(1003);
                if(luo.IsUnLock == 0)
                {
                    heroIndex = 2;
                }
                else
                {
                   var wang = PlayerSession.getInstance().GetHeroModelById(1002);
                   if(wang.IsUnLock == 0)
                   {
                     heroIndex = 1;
                   }
                   else
                   {
                     var lulu = PlayerSession.getInstance().GetHeroModelById(1004);
                     if(lulu.IsUnLock == 0)
                     {
                       heroIndex = 4;
                     }
                    else
                    {
                      var gongongHero = PlayerSession.getInstance().GetHeroModelById(1006);
                       if(gongongHero.IsUnLock ==0)
                       {
                          heroIndex = 5;
                       }
                       else
                       {
					   var yangHero= PlayerSession.getInstance().GetHeroModelById(1001);
					   if(yangHero.IsUnLock ==0)
					   {
						    heroIndex =0;
					   }else
					   {
							heroIndex = PlayerSession.getInstance().CurrentHeroIndex;
					   }
                       }
                    }
                   }
                }
            }
        }
        else
        {
            // When PlayGameTimes is 0 or not a multiple of six, the saved index is reused
            // unchanged.
            heroIndex = PlayerSession.getInstance().CurrentHeroIndex;
        }
        // Writing the choice back makes it the saved index that ChangeHeroSelectPoint and later
        // menu loads read.
        PlayerSession.getInstance().CurrentHeroIndex = heroIndex;

        //show mainMenu Guide
        if (PlayerSession.getInstance().IsFromGamePlayToMainMenu
       && PlayerSession.getInstance().PlayerInfo.IsFinishGuide == 0)
        {
           // Runs only when coming back from gameplay with the main guide still unfinished.
           MainMenuGuide.GetInstance().ShowMenuGuide();           
        }

        if( PlayerSession.getInstance().IsFromGamePlayToMainMenu
          && PlayerSession.getInstance().PlayerInfo.IsFinishGuide == 1
            && PlayerSession.getInstance().PlayerInfo.IsTeShuYouHuiLiBaoBuyTimes == 0)
        {
            // Records a count of 1 before showing the pack, so this branch, which needs a count of
            // 0, does not fire again once that count is read back. It also needs the guide
            // finished, so it never overlaps the guide above.
            PlayerSession.getInstance().SaveTeShuYouHuiLiBaoBuyTimes(1);
            PopViewCloseControl.GetInstance().ShowLiBao(LiBaoZhuFuEnum.TeShuYouHuiLiBao);
        }

        if(PlayerSession.getInstance().PlayerInfo.IsFinishActivityGuide == 1
           && PlayerSession.getInstance().IsFromGamePlayToMainMenu
            && PlayerSession.getInstance().PlayerInfo.IsGetGreetingPrize == 0
           && PlayerSession.getInstance().IsFinishGreetingCollection())
        {

            // All four conditions must hold: activity guide done, coming from gameplay, greeting
            // prize not yet taken, and greeting collection complete. Entry 1 differs from the
            // entry 0 that N115_DutyButtonHandler uses on the same Challenge pop.
            PopViewCloseControl.GetInstance().ShowPop(MenuPopEnum.Challenge);
            challengeButtonSelect.ChangeButton(1);
        }

        //luckdraw redPoint
        if(PlayerSession.getInstance().PlayerInfo.IsFinishFreeLuckDrawEveryDay < PlayerSession.getInstance().TipLuckDrawTimes
            && PlayerSession.getInstance().GetItemModelById(PlayerSession.getInstance().GoldCoinItemId).getCount() > 888)
        {
            LuckDrawRedPointOnMainMenu(true);
        }

        // The order matters. ShowRedPoint resets the duty dot and turns it on for the greeting or
        // red bag case; DontGetAwardTimes then recounts unclaimed quests; and the check below can
        // only add to that result, never clear it.
        ShowRedPoint();
        DontGetAwardTimes();

        if(PlayerSession.getInstance().TipEverydayDutyTimes>0)
        {
            EverydayDutyRedPointOnMainMenu(true);
        }

        //alertNamePoint
        if(PlayerSession.getInstance().PlayerInfo.ResetNickNameTimes < 1)
        {
            // The rename dot shows while ResetNickNameTimes is below 1, that is, at 0 or less.
            AlertNameRedPointOnMainMenu(true);
        }

        //ischeck SDK Activity
        if(PlayerSession.getInstance().IsHaveSDKActivity && PlayerSession.getInstance().GetAllSDKActivityList().Count > 0)
        {
            // The promotion dot needs both the SDK activity flag and a non-empty activity list;
            // nothing here hides it again.
            cuXiaoRedPoint.SetActive(true);
        }
    }
    public void ShowRedPoint()
    {
        // Clearing the dot first means a later call can also turn it off. Called alone, this path
        // ignores TipEverydayDutyTimes, which only Start adds on top.
        EverydayDutyRedPointOnMainMenu(false);
        if( PlayerSession.getInstance().IsFinishGreetingCollection() || PlayerSession.getInstance().TipRedBagTimes > 0)
        {
            EverydayDutyRedPointOnMainMenu(true);
        }
    }
  
    public void ShowTeShuYouHuiIcon()
    {
        // Fewer than five special pack purchases keep the special offer button and hide the red
        // envelopes button; five or more swap them. A count of 4 still shows the special button,
        // while 5 shows the red envelopes one.
        if(PlayerSession.getInstance().PlayerInfo.IsTeShuYouHuiLiBaoBuyTimes < 5)
        {
            n204_TeShuYouHuiButton.SetActive(true);
            n115_redevenploesButton.SetActive(false);
        }
        else 
        {
            n204_TeShuYouHuiButton.SetActive(false);
            n115_redevenploesButton.SetActive(true);
        }
    }
    /// <summary>
    /// N115s the show super maket handler.
    /// </summary>
    /// <param name="go">Go.</param>
    public void N115_ShowSuperMaketHandler(UnityEngine.GameObject go)
    {
            MusicManager.GetInstance().PlayUIAudio(MyParameter.ID_AUDIO_CLICK);
            // The first market visit while the luck draw guide is pending saves both the luck draw
            // guide and the main guide as finished and resets the luck draw guide step, so opening
            // the market ends the guide.
            if(PlayerSession.getInstance().PlayerInfo.IsFinishLuckDrawGuide == 0)
            {
                PlayerSession.getInstance().SaveFinishLuckDrawGuide();
                PlayerSession.getInstance().SaveFinishGuide();
                MainMenuGuide.GetInstance().ResetLuckDraw();
            }
            PopViewCloseControl.GetInstance().ShowPop(MenuPopEnum.SuperMaket);
            // Entry 2 is also what N115_RechargeButtonHandler passes, so both buttons open the
            // SuperMaket pop on the same entry; only this one sends a DataEyeEvent click count.
            superMaketButtonSelect.ChangeButton(2);
            DataEyeEvent.GetInstance().MenuButtonClickCount(MenuButtonEnum.SuperMaketButton);

    }
    public void KeFuButtonHandler(UnityEngine.GameObject go)
    {
            MusicManager.GetInstance().PlayUIAudio(MyParameter.ID_AUDIO_CLICK);
            // Opens the same Setting pop as SettingButtonHandler; the only difference is the
            // entry, 1 here and 0 there.
            PopViewCloseControl.GetInstance().ShowPop(MenuPopEnum.Setting);
            settingButtonSelect.ChangeButton(1);
    }
    public void SettingButtonHandler(UnityEngine.GameObject go)
    {
            MusicManager.GetInstance().PlayUIAudio(MyParameter.ID_AUDIO_CLICK);
            PopViewCloseControl.GetInstance().ShowPop(MenuPopEnum.Setting);
            settingButtonSelect.ChangeButton(0);
    }
    /// <summary>
    /// N115s the duty button handler.
    /// </summary>
    /// <param name="go">Go.</param>
    public void N115_DutyButtonHandler(UnityEngine.GameObject go)
    {
            MusicManager.GetInstance().PlayUIAudio(MyParameter.ID_AUDIO_CLICK);
            // Opens the Challenge pop on entry 0, while Start's automatic greeting case uses entry
            // 1.
            PopViewCloseControl.GetInstance().ShowPop(MenuPopEnum.Challenge);
            challengeButtonSelect.ChangeButton(0);
            DataEyeEvent.GetInstance().MenuButtonClickCount(MenuButtonEnum.DutyButton);

    }

    public void N115_ChallengeActivityLevelButtonHandler(UnityEngine.GameObject go)
    {
            MusicManager.GetInstance().PlayUIAudio(MyParameter.ID_AUDIO_CLICK);
            // Unlike its neighbours, this handler selects no ButtonSelect entry; the ActivityLevel
            // pop opens as it is.
            PopViewCloseControl.GetInstance().ShowPop(MenuPopEnum.ActivityLevel);
            DataEyeEvent.GetInstance().MenuButtonClickCount(MenuButtonEnum.ChallengeButton);
    }
    /// <summary>
    /// N115s the rank button handler.
    /// </summary>
    /// <param name="go">Go.</param>
    public void N115_RankButtonHandler(UnityEngine.GameObject go)
    {
            MusicManager.GetInstance().PlayUIAudio(MyParameter.ID_AUDIO_CLICK);
            // Rank and red envelope buttons share the RankAndRedenvelops pop, on entry 0 here and
            // entry 1 in N115_RedevenploesButtonHandler.
            PopViewCloseControl.GetInstance().ShowPop(MenuPopEnum.RankAndRedenvelops);
            rankAndRedenvelopesButtonSelect.ChangeButton(0);
            DataEyeEvent.GetInstance().MenuButtonClickCount(MenuButtonEnum.RankButton);
    }
	/// <summary>
	/// N115s the unclock button handler.
	/// </summary>
	/// <param name="go">Go.</param>
    public void N115_UnClockButtonHandler(UnityEngine.GameObject go)
    {
            MusicManager.GetInstance().PlayUIAudio(MyParameter.ID_AUDIO_CLICK);
            // Opens the same UnClockRole pop that StartGameHandler falls back to for a locked
            // outfit.
            PopViewCloseControl.GetInstance().ShowPop(MenuPopEnum.UnClockRole);
    }

    /// <summary>
    /// N115s the update button handler.
    /// </summary>
    /// <param name="go">Go.</param>
    public void N115_UpdateButtonHandler(UnityEngine.GameObject go)
    {
            MusicManager.GetInstance().PlayUIAudio(MyParameter.ID_AUDIO_CLICK);
            // Only the click sound and the Update pop; no analytics count is sent.
            PopViewCloseControl.GetInstance().ShowPop(MenuPopEnum.Update);
    }
    /// <summary>
    /// N115s the recharge button handler.
    /// </summary>
    /// <param name="go">Go.</param>
    public void N115_RechargeButtonHandler(UnityEngine.GameObject go)
    {
            MusicManager.GetInstance().PlayUIAudio(MyParameter.ID_AUDIO_CLICK);
            PopViewCloseControl.GetInstance().ShowPop(MenuPopEnum.SuperMaket);
            superMaketButtonSelect.ChangeButton(2);
    }
    /// <summary>
    /// N115s the player info button handler.
    /// </summary>
    /// <param name="go">Go.</param>
    public void N115_PlayerInfoButtonHandler(UnityEngine.GameObject go)
    {
            MusicManager.GetInstance().PlayUIAudio(MyParameter.ID_AUDIO_CLICK);
            PopViewCloseControl.GetInstance().ShowPop(MenuPopEnum.PlayerInfo);
    }
    /// <summary>
    /// N115s the redevenploes button handler.
    /// </summary>
    /// <param name="go">Go.</param>
    public void N115_RedevenploesButtonHandler(UnityEngine.GameObject go)
    {
            MusicManager.GetInstance().PlayUIAudio(MyParameter.ID_AUDIO_CLICK);
            PopViewCloseControl.GetInstance().ShowPop(MenuPopEnum.RankAndRedenvelops);
            rankAndRedenvelopesButtonSelect.ChangeButton(1);

    }
    /// <summary>
    /// Customs the parameters button handler.
    /// </summary>
    /// <param name="go">Go.</param>
    public void CustomParametersButtonHandler(UnityEngine.GameObject go)
    {
            MusicManager.GetInstance().PlayUIAudio(MyParameter.ID_AUDIO_CLICK);
            PopViewCloseControl.GetInstance().ShowPop(MenuPopEnum.CustomParaters);
    }

    public void PetButtonHandler(UnityEngine.GameObject go)
    {
	    if(EncryptedPlayerPrefs.GetInt(petRedpointID,notFinishpetRedpoint)==notFinishpetRedpoint)
	    {
	        petRedpoint.SetActive(false);
	        // On the first press the dot is hidden and 1 is stored, so later reads no longer match
	        // the fallback 0 and Awake stops showing the dot.
	        EncryptedPlayerPrefs.SetInt(petRedpointID,notFinishpetRedpoint+1);
	    }

            MusicManager.GetInstance().PlayUIAudio(MyParameter.ID_AUDIO_CLICK);
            PopViewCloseControl.GetInstance().ShowPop(MenuPopEnum.Pet);        
    }

    void CunZhangJiNengGiftHandler(UnityEngine.GameObject go)
    {
        // Private, so it is reached only through the CunZhangJiNengPrize listener added in Start.
        MusicManager.GetInstance().PlayUIAudio(MyParameter.ID_AUDIO_CLICK);
        PopViewCloseControl.GetInstance().ShowPop(MenuPopEnum.CunZhangJiNengPrize);
    }

    public void ClothesButtonHandler(UnityEngine.GameObject go)
    {
      if(EncryptedPlayerPrefs.GetInt(clothesRedpointID,notFinishclothesRedpoint)==notFinishclothesRedpoint)
      {
          clothesRedpoint.SetActive(false);
          // Same first-press rule as the pet dot.
          EncryptedPlayerPrefs.SetInt(clothesRedpointID,notFinishclothesRedpoint+1);
      }

            MusicManager.GetInstance().PlayUIAudio(MyParameter.ID_AUDIO_CLICK);
            // Every pop this controller holds is closed before the clothes panel opens.
            PopViewCloseControl.GetInstance().CloseAllPop();
            PopViewCloseControl.GetInstance().ShowClothesPanel();
    }

    public void N204_TeShuYouHuiHandler(UnityEngine.GameObject go)
    {
        MusicManager.GetInstance().PlayUIAudio(MyParameter.ID_AUDIO_CLICK);
        // Opens the same pack Start raises automatically, but without changing the buy count.
        PopViewCloseControl.GetInstance().ShowLiBao(LiBaoZhuFuEnum.TeShuYouHuiLiBao);
    }
    /// <summary>
    /// N115s the new gift button handler.
    /// </summary>
    /// <param name="go">Go.</param>
    public void N115_ShowXinShouLiBaoHandler(UnityEngine.GameObject go)
    {
            MusicManager.GetInstance().PlayUIAudio(MyParameter.ID_AUDIO_CLICK);
            // Opens the pack and records the click under XinShouLiBao for analytics.
            PopViewCloseControl.GetInstance().ShowLiBao(LiBaoZhuFuEnum.XinShouLiBao);
            DataEyeEvent.GetInstance().LiBaoMainMenuClickCount(LiBaoZhuFuEnum.XinShouLiBao);
    }
	/// <summary>
	/// N115s the CunZhangZhuFu button handler.
	/// </summary>
	/// <param name="go">Go.</param>

    public void N115_ShowCunZhangLiBaoHandler(UnityEngine.GameObject go)
	{
			MusicManager.GetInstance().PlayUIAudio(MyParameter.ID_AUDIO_CLICK);

			// MasterNowId picks which pack opens, and 0 falls back to the CunZhangZhuFu pack. Any
			// other unmatched value opens nothing after the click sound. ShowCunZhangZhuFu uses
			// the same mapping without the analytics calls.
			switch(PlayerSession.getInstance().MasterNowId)
			{
				//直接弹礼包界面
				case MyParameter.CunZhangZhuFu_ID:
					PopViewCloseControl.GetInstance().ShowLiBao(LiBaoZhuFuEnum.CunZhangZhuFu);
                    DataEyeEvent.GetInstance().LiBaoMainMenuClickCount(LiBaoZhuFuEnum.CunZhangZhuFu);
					break;

				//直接弹封印界面
				case MyParameter.CunZhangLiWu_ID:
				PopViewCloseControl.GetInstance().ShowLiBao(LiBaoZhuFuEnum.CunZhangLiWu);
                DataEyeEvent.GetInstance().LiBaoMainMenuClickCount(LiBaoZhuFuEnum.CunZhangLiWu);
					break;

				//直接弹出全力界面
				case MyParameter.CunZhangXinFaMing_ID:
					PopViewCloseControl.GetInstance().ShowLiBao(LiBaoZhuFuEnum.CunZhangXinFaMing);
                    DataEyeEvent.GetInstance().LiBaoMainMenuClickCount(LiBaoZhuFuEnum.CunZhangXinFaMing);
					break;
				
				//如果是0值就按照默认走   
				case 0:
					PopViewCloseControl.GetInstance().ShowLiBao(LiBaoZhuFuEnum.CunZhangZhuFu);
                    DataEyeEvent.GetInstance().LiBaoMainMenuClickCount(LiBaoZhuFuEnum.CunZhangZhuFu);
					break;

			}
	}

    public void N115_ShowXyyClothesLiBaoHandler(UnityEngine.GameObject go)
    {
            MusicManager.GetInstance().PlayUIAudio(MyParameter.ID_AUDIO_CLICK);

            // Opens the same pack StartGameHandler offers when the outfit is xyyCunJieClothesId
            // and custom entry 49024 has condition 1.
            PopViewCloseControl.GetInstance().ShowLiBao(LiBaoZhuFuEnum.XYYNewYearClothes);
            DataEyeEvent.GetInstance().LiBaoMainMenuClickCount(LiBaoZhuFuEnum.XYYNewYearClothes);
     }

    public void N115_ActivityHandler(UnityEngine.GameObject go)
    {
        MusicManager.GetInstance().PlayUIAudio(MyParameter.ID_AUDIO_CLICK);
        // Hands the activity view to the Android SDK instead of opening a menu pop.
        AndroidSDKManager.GetInstance().ShowActive();
        DataEyeEvent.GetInstance().MenuButtonClickCount(MenuButtonEnum.ActivityButton);
    }
	/// <summary>
	/// Ns the_360s the login prize handler.
	/// </summary>
	/// <param name="go">Go.</param>
	public void N115_360LoginPrizeHandler(UnityEngine.GameObject go)
	{
            MusicManager.GetInstance().PlayUIAudio(MyParameter.ID_AUDIO_CLICK);
            // The login flow belongs to the SDK; the button stays visible until
            // Close360LoginPrizeButton is called.
            AndroidSDKManager.GetInstance().Game360Login();
	}

	public void Close360LoginPrizeButton()
	{
	    // Hides the button only for this scene; on the next load, Awake decides again from
	    // IsGet360LoginPrize.
	    n115_360LoginButton.SetActive(false);
	}

    /// <summary>
    /// Times to be gave to get the gift button.
    /// </summary>
    public void UpdateGiftButton()
    {

		// Exactly one of the three pack buttons stays visible. The XinShou button shows until the
		// ZhiZun pack is bought, then the xyy clothes button until the YangYang clothes are
		// bought, then the CunZhang button. It is called from Start and again after the xyy
		// clothes purchase, so the button moves on at once.
		if (PlayerSession.getInstance ().PlayerInfo.IsBuyZhiZunDaoJuLiBao == 0) 
		{
			n115_xinShouLiBaoButton.SetActive (true);
			n115_cunZhangZhuFuButton.SetActive (false);
            n115_xyyClothesButton.SetActive(false);
		}
        else  if (PlayerSession.getInstance().PlayerInfo.IsBuyYangYangFuZhuang == 0 && PlayerSession.getInstance().PlayerInfo.IsBuyZhiZunDaoJuLiBao != 0)
        {
            n115_xyyClothesButton.SetActive(true);
            n115_xinShouLiBaoButton.SetActive(false);
            n115_cunZhangZhuFuButton.SetActive(false);
        }
        else 
        {
					n115_cunZhangZhuFuButton.SetActive (true);
					// The label text follows MasterNowId 1, 2, 3 or 0; any other value leaves the
					// previous text. The null checks let the button work without a name label.
					switch (PlayerSession.getInstance ().MasterNowId) {
					case 1:
							if (n115_cunZhangZhuFuName != null) {
									n115_cunZhangZhuFuName.text = "村长祝福";
							}
							break;
					case 2:
							if (n115_cunZhangZhuFuName != null) {
									n115_cunZhangZhuFuName.text = "村长礼物";
							}
							break;
					case 3:
							if (n115_cunZhangZhuFuName != null) {
									n115_cunZhangZhuFuName.text = "村长新发明";
							}
							break;
					case 0:
							if (n115_cunZhangZhuFuName != null) {
									n115_cunZhangZhuFuName.text = "村长祝福";
							}
							break;

					}

			n115_xinShouLiBaoButton.SetActive (false);
            n115_xyyClothesButton.SetActive(false);
		}
    }

    public void ShowNoticePanel()
    {
        //如果有公告弹窗口公告页面，否则弹签到面板
            if (PlayerSession.getInstance().IsHaveNotice)
            {
                PopViewCloseControl.GetInstance().ShowPop(MenuPopEnum.GongGao);
                PlayerSession.getInstance().IsHaveNotice = false;
            }
            else
            {

                ShowSignPanel();
            }
 
    }

    public void ShowSignPanel()
    {
        // Tries the sign-in pop first, then the unfinished guide, and only when both are done the
        // CunZhang pack.
        if (PlayerSession.getInstance().PlayerInfo.IsSignIn == MyParameter.UnSignIn)
        {
            PopViewCloseControl.GetInstance().ShowPop(MenuPopEnum.SignPop);
        }
        else if(PlayerSession.getInstance().PlayerInfo.IsFinishGuide == MyParameter.UnFinishGuide)
        {
            MainMenuGuide.GetInstance().ShowMenuGuide();
        }
        else
        {
            ShowCunZhangZhuFu();
        }
    }

    public void ShowCunZhangZhuFu()
    {
        // Needs the session's one-shot flag, a finished guide and a first endless-mode play. The
        // flag is cleared after the switch even when MasterNowId matched no case, so an unmatched
        // id shows nothing and later calls skip this branch.
        if(PlayerSession.getInstance().isShowCunZhangZhuFu 
 				&& PlayerSession.getInstance().PlayerInfo.IsFinishGuide == 1
 				&& PlayerSession.getInstance().PlayerInfo.IsNewPlayerFirstPlayWuJinModel == 1)
        {
 					switch(PlayerSession.getInstance().MasterNowId)
 					{
 						//直接弹礼包界面
 						case MyParameter.CunZhangZhuFu_ID:
 							PopViewCloseControl.GetInstance().ShowLiBao(LiBaoZhuFuEnum.CunZhangZhuFu);

 							break;

 						//直接弹封印界面
 						case MyParameter.CunZhangLiWu_ID:
 						PopViewCloseControl.GetInstance().ShowLiBao(LiBaoZhuFuEnum.CunZhangLiWu);
 							break;

 						//直接弹出全力界面
 						case MyParameter.CunZhangXinFaMing_ID:
 							PopViewCloseControl.GetInstance().ShowLiBao(LiBaoZhuFuEnum.CunZhangXinFaMing);
 							break;
						
 						//如果是0值就按照默认走   
 						case 0:
 							PopViewCloseControl.GetInstance().ShowLiBao(LiBaoZhuFuEnum.CunZhangZhuFu);
 							break;
 					}
 				
        	    PlayerSession.getInstance().isShowCunZhangZhuFu = false;
        }

    }

    private void OpenRankPanel()
    {
        Vector3 posVector3 = Vector3.zero;
        // Every button wired to OpenRankListMenuHandler gets the same spot, leftTopAnchor plus
        // playerInfoMenu's offset, whichever one was pressed; the notification then asks the rank
        // list to show its Main view.
        posVector3 = leftTopAnchor.localPosition + playerInfoMenu.localPosition;

        PanelController.getInstance().DisplayPopup(PanelController.UIPanelEnum.RankListPanel, posVector3);

        //mask
        PanelController.getInstance().ShowBlackBackGround();
        NotifyUtil.SendNotifyToUI(GamePlayPanelEnum.UpdateRankListShowInfo, RankListUIType.Main);

    }

    private void OpenRankListMenuHandler(UnityEngine.GameObject go)
    {
        MusicManager.GetInstance().PlayUIAudio(MyParameter.ID_AUDIO_CLICK);
        OpenRankPanel();
    }

    private void OpenPlayerInfoMenuHandler(UnityEngine.GameObject go)
    {
        MusicManager.GetInstance().PlayUIAudio(MyParameter.ID_AUDIO_CLICK);

        Vector3 posVector3 = Vector3.zero;
        // Adds board, leftTopAnchor and the clicked button's offsets, plus 20 units to the right.
        // For example, board (0,0,0), anchor (-400,300,0) and button (50,-20,0) give (-330,280,0).
        posVector3 = board.localPosition + leftTopAnchor.localPosition + go.transform.localPosition + new Vector3(20,0,0);

        PanelController.getInstance().DisplayPopup(PanelController.UIPanelEnum.PlayerInfoPanel, posVector3);

        PanelController.getInstance().ShowBlackBackGround();
        NotifyUtil.SendNotifyToUI(GamePlayPanelEnum.ShowPlayerStatueInfo, null);

    }

    private void OpenRechargeMenuHandler(UnityEngine.GameObject go)
    {
        MusicManager.GetInstance().PlayUIAudio(MyParameter.ID_AUDIO_CLICK);

        Vector3 posVector3 = Vector3.zero;
        // The position always includes goldCoin's offset plus the pressed button's offset, so the
        // diamond button's popup also uses the gold base; UpdateAllGoods then asks listeners to
        // refresh their goods.
        posVector3 = goldCoin.localPosition + rightTopAnchor.localPosition + go.transform.localPosition;

        PanelController.getInstance().DisplayPopup(PanelController.UIPanelEnum.RechargeMenuPanel, posVector3);

        PanelController.getInstance().ShowBlackBackGround();
        NotifyUtil.SendNotifyToUI(GamePlayPanelEnum.UpdateAllGoods, null);
  
    }

    public void OpenToolsPopupHandler(UnityEngine.GameObject go)
    {
        MusicManager.GetInstance().PlayUIAudio(MyParameter.ID_AUDIO_CLICK);

        Vector3 posVector3 = Vector3.zero;
        posVector3 = leftBottomAnchor.localPosition + go.transform.localPosition;

        PanelController.getInstance().DisplayPopup(PanelController.UIPanelEnum.ToolsMenuPanel, posVector3);

        PanelController.getInstance().ShowBlackBackGround();

        // The item UI type is sent as Main before the count notification, so receivers have the
        // type when they show counts.
        NotifyUtil.SendNotifyToUI(GamePlayPanelEnum.OnSetItemUIType,ItemBuyUIType.Main);

        NotifyUtil.SendNotifyToUI(GamePlayPanelEnum.OnShowItemCount,null);
    }
    
      /// <summary>
      /// Wired to bargainGiftButton in Start; it opens AwardMenuPanel and switches its inner
      /// controller to AchievePanel.
      /// </summary>
      public void OpenAwardPopupHandler(UnityEngine.GameObject go)
    {
        MusicManager.GetInstance().PlayUIAudio(MyParameter.ID_AUDIO_CLICK);

        Vector3 posVector3 = Vector3.zero;
        posVector3 = rightTopAnchor.localPosition + go.transform.localPosition;

        PanelController.getInstance().DisplayPopup(PanelController.UIPanelEnum.AwardMenuPanel, posVector3);

        PanelController.getInstance().ShowBlackBackGround();
        
        AwardPopupPanelController.getInstance().ShowPanel(AwardPopupPanelController.UIPanelEnum.AchievePanel);
    }

    public void OpenUpgardePopupHandler(UnityEngine.GameObject go)
    {
        MusicManager.GetInstance().PlayUIAudio(MyParameter.ID_AUDIO_CLICK);

   	    // Reads the cached nowHeroId, not selectHeroId. A hero in un_unlockState opens the bargain
   	    // gift popup, placed from awardMenu, only if it is the hero of gift bag 7001, which must
   	    // exist; any other locked hero gets just the click sound. An unlocked hero opens the
   	    // upgrade popup at centerAnchor plus upgardeMenu, whichever upgrade button was pressed.
   	    int nowChangeHerId = nowHeroId;
        HeroModel nowChangeHeroModel = PlayerSession.getInstance().GetHeroModelById(nowChangeHerId);
        if(nowChangeHeroModel.IsUnLock == MyParameter.un_unlockState)
        {
   	 	    GiftBagModel giftBagModel = ConfigContext.GetInstance().GetGiftBagModelById(7001);
   	        if(nowChangeHerId == giftBagModel.HeroId)
            {
                OpenBargainGiftPopupHandler(awardMenu.gameObject);
            }
        }
        else
        {
            Vector3 posVector3 = Vector3.zero;
            posVector3 = centerAnchor.localPosition + upgardeMenu.localPosition;
            PanelController.getInstance().DisplayPopup(PanelController.UIPanelEnum.UpgradeMenuPanel, posVector3);
            PanelController.getInstance().ShowBlackBackGround();

            NotifyUtil.SendNotifyToUI(GamePlayPanelEnum.ShowThisPanel,UpgradeUIEnum.Main);
            
        }
    }

    public void OpenActivityPopupHandler(UnityEngine.GameObject go)
    {
        if(PlayerSession.getInstance().PlayerInfo.IsFinishActivityGuide == 0)
        {
            // The first open saves the activity guide as finished and resets its guide step; that
            // saved flag is one of the conditions for Start's automatic Challenge pop.
            PlayerSession.getInstance().SaveFinishActivityGuide();
            mainMenuGuide.ResetActivity();
        }

        MusicManager.GetInstance().PlayUIAudio(MyParameter.ID_AUDIO_CLICK);

        Vector3 posVector3 = Vector3.zero;
        posVector3 = rightTopAnchor.localPosition + go.transform.localPosition;
        
        PanelController.getInstance().DisplayPopup(PanelController.UIPanelEnum.ActivityMenuPanel, posVector3);
        PanelController.getInstance().ShowBlackBackGround();
     
    }

    public void OpenDutyPopupHandler(UnityEngine.GameObject go)
    {
        MusicManager.GetInstance().PlayUIAudio(MyParameter.ID_AUDIO_CLICK);

        // Uses the DisplayPopup overload without a position.
        PanelController.getInstance().DisplayPopup(PanelController.UIPanelEnum.DutyMenuPanel);
        PanelController.getInstance().ShowBlackBackGround();

        //显示签到奖励
        NotifyUtil.SendNotifyToUI(GamePlayPanelEnum.OnShowSignItems,null);
    }
    

    public void OpenLuckDrawPopupHandler(UnityEngine.GameObject go)
    {
        if(PlayerSession.getInstance().PlayerInfo.IsFinishLuckDrawGuide ==0)
        {
            // Resets the luck draw guide step while it is pending but does not save it as
            // finished; that save happens in N115_ShowSuperMaketHandler.
            mainMenuGuide.ResetLuckDraw();
        }
        
        MusicManager.GetInstance().PlayUIAudio(MyParameter.ID_AUDIO_CLICK);
        
        Vector3 posVector3 = Vector3.zero;
        posVector3 = rightTopAnchor.localPosition + go.transform.localPosition;
        
        PanelController.getInstance().DisplayPopup(PanelController.UIPanelEnum.LuckDrawMenuPanel, posVector3);
        PanelController.getInstance().ShowBlackBackGround();
    }

		public void OpenBargainGiftPopupHandler(UnityEngine.GameObject go)
		{
				MusicManager.GetInstance().PlayUIAudio(MyParameter.ID_AUDIO_CLICK);

				Vector3 posVector3 = Vector3.zero;
				posVector3 = rightBottomAnchor.localPosition + go.transform.localPosition;

				// Darkens the background before displaying the popup, the reverse of the other
				// handlers, then asks every gift bag view to refresh its prize data.
				PanelController.getInstance().ShowBlackBackGround();

				PanelController.getInstance().DisplayPopup(PanelController.UIPanelEnum.BargainGiftMenuPanel, posVector3);

				//Broadcast Message to update prize
				NotifyUtil.SendNotifyToUI(GamePlayPanelEnum.UpdateAllGiftBag,null);

		}

		public void OpenHelpAndNoticePopupHandler(UnityEngine.GameObject go)
		{
				MusicManager.GetInstance().PlayUIAudio(MyParameter.ID_AUDIO_CLICK);

				Vector3 posVector3 = Vector3.zero;
				posVector3 = leftTopAnchor.localPosition + go.transform.localPosition;

				PanelController.getInstance().DisplayPopup(PanelController.UIPanelEnum.HelpAndNoticePanel, posVector3);

				PanelController.getInstance().ShowBlackBackGround();
		}

    public void ChangeEffect(bool flag)
    {    
        // GetComponentInChildren returns the first active ShowUpgradeAndUnlock on centerAnchor or
        // its children; if none is found, the call on the result throws.
        centerAnchor.GetComponentInChildren<ShowUpgradeAndUnlock>().SetTeXiaoGameObject(flag);
    }    

    public void OnShowHeroInfo()
    { 
     // Caches selectHeroId into nowHeroId for the upgrade and unlock handlers. The CunZhang skill
     // pop is enabled only for HeroBasicId.CUNZHANG and disabled for every other hero, and the
     // clothes panel then refreshes for the same hero.
     int nowChangeHeroID = PlayerSession.getInstance().selectHeroId;
		nowHeroId = nowChangeHeroID;
		//村长技能
     if(nowChangeHeroID == HeroBasicId.CUNZHANG)
     {
     	PopViewCloseControl.GetInstance().SetCunZhangJiNengPop(true);
     }else
     {
     	PopViewCloseControl.GetInstance().SetCunZhangJiNengPop(false);
     }

	 ChangeClothesPanel.GetInstance().OnShowHeroInfo();
	   
    }

        public void SetHeroInfoUI(GameObject go,HeroModel cModel,HeroModel pModel)
        {
            // Name, skills and unlock price come from cModel and the stars from pModel. Each line
            // looks the component up again, so go must carry ShowUpgradeAndUnlock.
            go.GetComponent<ShowUpgradeAndUnlock>().SetHeroName(cModel.getShowName());
            go.GetComponent<ShowUpgradeAndUnlock>().SetSpecialSkills(cModel);
            go.GetComponent<ShowUpgradeAndUnlock>().SetStarSprites(pModel);
            go.GetComponent<ShowUpgradeAndUnlock>().SetUnlockPrice(cModel.getShowPrice());
        }
    
        public void OnShowTotalWealth()
        {

            //总数量    
            var goldCoinItemModel = PlayerSession.getInstance().GetItemModelById(PlayerSession.getInstance().GoldCoinItemId);
            // Labels show raw counts from the session item models; both item ids must resolve, or
            // the getCount call throws.
            goldCoinLabel.text = goldCoinItemModel.getCount().ToString();
            
            var diamondItemModel = PlayerSession.getInstance().GetItemModelById( PlayerSession.getInstance().DiamondItemId);
            diamondLabel.text = diamondItemModel.getCount().ToString();

            // StarAndGemInfo may be absent from the scene, so its refresh is guarded.
            if(StarAndGemInfo.GetInstance() != null)
            {
            StarAndGemInfo.GetInstance().UpdateCount();
            }
               
        }
        
        public void OnShowPlayerLever()
        {
            AchieveModel achieveMoldel = null;
            // NowTitleId 0 means no title yet: the default achievement becomes the title, is
            // marked selected, and the newbie achievement step is set. Otherwise the saved title's
            // achievement is loaded, and it must exist because its icon is read below.
            if(PlayerSession.getInstance().PlayerInfo.NowTitleId == 0)
            {
                achieveMoldel =  ConfigContext.GetInstance().GetAchieveById(MyParameter.moRenAchieveModelId);
                PlayerSession.getInstance().ChangePlayerTitle(achieveMoldel.getShowName());
                PlayerSession.getInstance().SaveAchieveModelIsSelect(MyParameter.moRenAchieveModelId);
                //新手引导用，设置暑假跳地一个成就已经达到
                AchievementController.getInstance().ChangeNewPlayerGideAchieve(1);
            }
            else
            {
                achieveMoldel = ConfigContext.GetInstance().GetAchieveById(PlayerSession.getInstance().PlayerInfo.NowTitleId);
            }

             n115_playerTitleSprite.spriteName = achieveMoldel.getAchieveIcon();
             n115_playerNickNameLabel.text = PlayerSession.getInstance().PlayerInfo.PlayerName.ToString();
             n115_playerRedBagNumLabel.text = PlayerSession.getInstance().PlayerInfo.CollectionCount.ToString();
             todayHighScore.text = "今天最高分："+PlayerSession.getInstance().PlayerInfo.TodayHighScore.ToString();
            
        }

    private void ChangeHeroIcon(int index, TrunType type)
    {
    }
        


    /// <summary>
    /// Roles the select scale to big.
    /// </summary>
    /// <returns>The select scale to big.</returns>
    IEnumerator RoleSelectScaleToBig()
    {
        // Lerps nowObject from scale 1 to zoomRatio over 0.3 seconds of scaled time; at 0.15
        // seconds the factor is 0.5, giving 1.5 when zoomRatio is 2.
        float currentTime = 0f;
        float totalTime = .3f;
        while (currentTime < totalTime)
        {
            float CalTime = currentTime / totalTime;
            nowObject.localScale = Vector3.Lerp(new Vector3(1f, 1f, 1f), new Vector3(zoomRatio, zoomRatio, zoomRatio), CalTime);
            // Time.deltaTime follows Time.timeScale, so with a timeScale of 0 the loop never
            // reaches totalTime.
            currentTime += Time.deltaTime;
            yield return null;
        }
        // The loop usually stops just short of the end value, so the scale is snapped to the exact
        // target.
        nowObject.localScale = new Vector3(zoomRatio, zoomRatio, zoomRatio);
    }
    /// <summary>
    /// Roles the select scale to small coroutine.
    /// </summary>
    /// <returns>The select scale to small coroutine.</returns>
    IEnumerator RoleSelectScaleToSmall(Transform temp)
    {
        float currentTime = 0f;
        float totalTime = .3f;
        // Starting from the current scale lets a shrink that begins mid-grow continue smoothly
        // down to 1.
        Vector3 startVector3 = temp.localScale;
        while (currentTime < totalTime)
        {
            float CalTime = currentTime / totalTime;
            temp.localScale = Vector3.Lerp(startVector3, new Vector3(1f, 1f, 1f), CalTime);
            currentTime += Time.deltaTime;
            yield return null;
        }
        temp.localScale = new Vector3(1f, 1f, 1f);
    }

    public void ClickHeroPlayVoiceHandler(UnityEngine.GameObject go)
    {
        // Voice clicks are ignored while the game runs below a quarter of normal speed, including
        // a timeScale of 0.
        if(Time.timeScale < 0.25f)
        {
            Debug.Log("return ....");
            return;
        }
        NowHeroFingerDown();  
    }

    public void NowHeroFingerDown()
    {
        // Also refreshes the cached nowHeroId. The clip is a random one from the config hero
        // model, not the session model.
        nowHeroId = PlayerSession.getInstance().selectHeroId;
        HeroModel nowHeroModel = ConfigContext.GetInstance().GetHeroByID(nowHeroId);
        int audioId = nowHeroModel.getRandomAudioId();
				AudioClip audioClip = GameAssetPool.GetInstance().GetAudioClip(audioId);
				MusicManager.GetInstance().PlayHeroAudio(audioClip);
    }

    /// <summary>
    /// Starts the game handler.
    /// </summary>
    /// <param name="go">Go.</param>
    public void StartGameHandler(UnityEngine.GameObject go)
    {
            // The start-game guide is saved as finished on any press, even when the game does not
            // start.
            if(PlayerSession.getInstance().PlayerInfo.IsFinishStartGameGuide == 0)
            {
                PlayerSession.getInstance().SaveFinishStartGameGuide();
            }
            // This local hides the nowHeroId field, which this method leaves unchanged. The game
            // starts only when the outfit currently selected for the chosen hero is unlocked.
            int nowHeroId = PlayerSession.getInstance().selectHeroId;
            HeroModel nowHeroModel = PlayerSession.getInstance().GetHeroModelById(nowHeroId);
            ClothesModel nowClothesModel = PlayerSession.getInstance().GetClothesModelById(nowHeroModel.NowSelectClothesId);

            if (nowClothesModel.IsUnLock == 1)
            {                
                PlayerSession.getInstance().IsShowMask = true;
                // PlayGameTimes feeds the every-sixth-start check in Start. CurrentHeroIndex
                // becomes the hero's order minus one, so order 1 maps to index 0.
                PlayerSession.getInstance().PlayGameTimes = PlayerSession.getInstance().PlayGameTimes  + 1;
                PlayerSession.getInstance().CurrentHeroIndex = ConfigContext.GetInstance().GetHeroByID(PlayerSession.getInstance().selectHeroId).getOrder()-1;
                MusicManager.GetInstance().PlayUIAudio(MyParameter.ID_AUDIO_START_GAME);
                // Per-run data is reset before this hero's active skill is set.
                PlayerSession.getInstance().ResetDataInStarNewGame();

                SpecialSkillController.GetInstance().ChangeActiveSkill(nowHeroId);
                // The one-time flag and the once-a-day flag are saved together with their
                // analytics events, so each event fires once until its flag is cleared.
                if(PlayerSession.getInstance().PlayerInfo.IsNewPlayerFirstPlayWuJinModel == 0)
                {
                    PlayerSession.getInstance().SaveIsNewPlayerFirstPlayWuJinModel();
                    DataEyeEvent.GetInstance().FirstTimeEnterEndlessLevelPlayerCount();
                }
                if(PlayerSession.getInstance().PlayerInfo.IsFirstPlayWuJinModelEveryday == 0)
                {
                    PlayerSession.getInstance().SaveIsFirstPlayWuJinModelEveryday(1);
                    DataEyeEvent.GetInstance().EverydayFirstTimeEnterEndlessLevelPlayerCount();
                }
                DataEyeEvent.GetInstance().EndlessLevelEnterTimes();
                // The scene switch comes last, after all session data for the run is saved.
                LoadingController.Instance.SwitchLevel("PlayGame",false);

            }
            else
            {
                // Locked-outfit path: it chooses between two special outfits, each sold through a
                // pack or an SMS purchase, and the general unlock handling.
                bool isSpecial = false;//是否是特殊关卡
                HeroModel heroModel = PlayerSession.getInstance().GetHeroModelById(PlayerSession.getInstance().selectHeroId);   
                ClothesModel clothesMoldel = ConfigContext.GetInstance().GetClothesModelById(heroModel.NowSelectClothesId);
                //如果英雄解锁了，就取英雄保存的服装信息，如果英雄没有解锁，则取基础服装里面的默认服装
                int clothesId = 0;
                // clothesId only feeds the xyy check below; for a locked hero it becomes the
                // default clothes id read from the config outfit.
                if (heroModel.IsUnLock == 1)
                {
                    clothesId = heroModel.NowSelectClothesId;
                }
                else 
                {                                       
                    clothesId=clothesMoldel.getIsMoRen();             
                }

                // This check reads the hero's saved clothes id, not clothesId. Custom entry
                // 49024's first condition picks the pack pop (1) or a direct SMS purchase (any
                // other value). Without a 49024 entry nothing opens, and the loop does not stop at
                // a match, so duplicate entries each act.
                if(heroModel.NowSelectClothesId == MyParameter.myyMoRenClothesId )//木偶偶默认服装的特殊关卡
                {
                    isSpecial = true;

                    List<CustomModel> customListTemp = PlayerSession.getInstance().GetCustomList();

                    for(int i = 0; i < customListTemp.Count; i ++)
                    {
                        if(customListTemp[i].getId() == 49024)
                        {
                            if(customListTemp[i].getCondiction1() == 1)
                            {
                                PopViewCloseControl.GetInstance().ShowLiBao(LiBaoZhuFuEnum.MYYDaLiBao);

                            }
                            else
                            {
                                MYYDaLiBao();

                            }
                        }
                    }       
                }
                else if(clothesId == MyParameter.xyyCunJieClothesId)
                {
                    isSpecial = true;
                    List<CustomModel> customListTemp = PlayerSession.getInstance().GetCustomList();
                    for(int i = 0; i < customListTemp.Count; i ++)
                    {
                        if(customListTemp[i].getId() == 49024)
                        {
                            if(customListTemp[i].getCondiction1() == 1)
                            {
                                PopViewCloseControl.GetInstance().ShowLiBao(LiBaoZhuFuEnum.XYYNewYearClothes);
                            }
                            else
                            {
                                SMSBuyXYYNewYearClothes();
                            }
                        }
                    }
                }
                if(!isSpecial)
                {
                    // With a 49023 entry, condition 1 shows the unlock pop and any other value
                    // unlocks through ChangeClothesPanel directly; without one, the unlock pop is
                    // the fallback.
                    bool isSpecialFind = false;

                        List<CustomModel> customListTemp = PlayerSession.getInstance().GetCustomList();
                        for(int i = 0; i < customListTemp.Count; i ++)
                        {
                            if(customListTemp[i].getId() == 49023)
                            {
                                isSpecialFind = true;
                                if(customListTemp[i].getCondiction1() == 1)
                                {
                                    PopViewCloseControl.GetInstance().ShowPop(MenuPopEnum.UnClockRole);
                                }
                                else
                                {
                                    ChangeClothesPanel.GetInstance().DoUnlockClothes();
                                    
                                }
                            }
                        }

                    
                    if(!isSpecialFind)
                    {
                        PopViewCloseControl.GetInstance().ShowPop(MenuPopEnum.UnClockRole);

                    }                   

                }
            }

        }

		public void MYYDaLiBao()
		{
			// Only starts the SMS purchase; success or failure arrives later through the
			// delegates, so nothing here changes session data.
			AndroidSDKManager.GetInstance().SMSBuyItems(SMSItemType.MYY_BAG,new AndroidSDKManager.BuyItemSuccessDelegate(BuyMYYSuccess),new AndroidSDKManager.BuyItemFailDelegate(BuyMYYFail),0);
		}

		public void BuyMYYSuccess(int giftId)
		{
			// Grants 2000 gold and 5 diamonds, and each analytics call reads the balance after its
			// SaveItem. The default MYY clothes are unlocked next, then the recharge is uploaded
			// with status 1. int.Parse needs SMSItemType.MYY_BAG to hold only digits, or it throws
			// FormatException after the grants are already saved.
			BuyAndRechargeUtil.SaveItem(PlayerSession.getInstance().GoldCoinItemId,2000);
			DataEyeEvent.GetInstance().VirtualMonetaryProduceStatistics(VirtualGoodsSourceStatisticalTypeEnum.Produce, VirtualMoneyReason.LiBao, VirtualMoneyEnum.Star, 2000, PlayerSession.getInstance().GetItemModelById(PlayerSession.getInstance().GoldCoinItemId).getCount());
			BuyAndRechargeUtil.SaveItem(PlayerSession.getInstance().DiamondItemId,5);
			DataEyeEvent.GetInstance().VirtualMonetaryProduceStatistics(VirtualGoodsSourceStatisticalTypeEnum.Produce, VirtualMoneyReason.LiBao, VirtualMoneyEnum.Gem, 5, PlayerSession.getInstance().GetItemModelById(PlayerSession.getInstance().DiamondItemId).getCount());
			BuyAndRechargeUtil.SMSUnlockHeroSuccess(MyParameter.myyMoRenClothesId);
			string timeStr = BuyAndRechargeUtil.ConvertDateTimeInt(System.DateTime.Now).ToString();
			int id = int.Parse(SMSItemType.MYY_BAG);
			LoadingController.Instance.UpLoadRecharge(id,timeStr,1);

		}

		public void BuyMYYFail(int giftId)
		{
			// Only reports the failed unlock; no recharge record is uploaded, unlike the xyy
			// failure path, which uploads status 0.
			BuyAndRechargeUtil.SMSUnlockHeroFail(MyParameter.myyMoRenClothesId);
		}

        //春节服装的SMS验证
        public void SMSBuyXYYNewYearClothes()
        {
		      // Same pattern as MYYDaLiBao, with the UNLOCK_XYY item and its own callbacks.
		      AndroidSDKManager.GetInstance().SMSBuyItems(SMSItemType.UNLOCK_XYY,new AndroidSDKManager.BuyItemSuccessDelegate(BuyXYYNewYearClothesSuccess),new AndroidSDKManager.BuyItemFailDelegate(BuyXYYNewYearClothesFail),0);
        }
		/// <summary>
		/// Grants 5 shields, 5 of MengetItemId and 5000 gold, unlocks xyyCunJieClothesId and saves
		/// the YangYang clothes flag, all before the menu refresh, so UpdateGiftButton already sees
		/// the purchase.
		/// </summary>
		public void BuyXYYNewYearClothesSuccess(int id)
		{
					//shield 5
					BuyAndRechargeUtil.SaveItem(PlayerSession.getInstance().ShieldItemId,5);
					DataEyeEvent.GetInstance().ItemStatistics(ItemStatisticalWayEnum.Get, ItemTypeStaticEnum.Shield, string.Empty, 5, 1,VirtualMoneyEnum.Star,ItemStatisticalReasonEnum.LiBao);

					//mengen 5
					BuyAndRechargeUtil.SaveItem(PlayerSession.getInstance().MengetItemId,5);
					DataEyeEvent.GetInstance().ItemStatistics(ItemStatisticalWayEnum.Get, ItemTypeStaticEnum.VacuumCleaner, string.Empty, 5, 1,VirtualMoneyEnum.Star,ItemStatisticalReasonEnum.LiBao);

					//jinbi 5000
					BuyAndRechargeUtil.SaveItem(PlayerSession.getInstance().GoldCoinItemId,5000);
					DataEyeEvent.GetInstance().VirtualMonetaryProduceStatistics(VirtualGoodsSourceStatisticalTypeEnum.Produce, VirtualMoneyReason.LiBao, VirtualMoneyEnum.Star, 5000, PlayerSession.getInstance().GetItemModelById(PlayerSession.getInstance().GoldCoinItemId).getCount());

					//解锁阳阳绒衣
					BuyAndRechargeUtil.SMSUnlockHeroSuccess(MyParameter.xyyCunJieClothesId);

                    //存储信息，购买过独家服装
                    PlayerSession.getInstance().SaveHaveBuyYangYangFuZhuang();
                    
                    // Goes through the static main. When it is null, the button refresh, clothes
                    // change and saved selection are skipped, while the grants above and the
                    // upload below still run.
                    if(main != null)
                    {
                        main.UpdateGiftButton();
                        HeroSelect.getInstance().ChangeHeroClothes(MyParameter.xyyCunJieClothesId,null,PlayerSession.getInstance().xyyIndex);
                        PlayerSession.getInstance().SaveNowHeroSelectClothesId(MyParameter.xyyHeroId,MyParameter.xyyCunJieClothesId);
                    }

					string timeStr = BuyAndRechargeUtil.ConvertDateTimeInt(System.DateTime.Now).ToString();
					int id2 = int.Parse(SMSItemType.UNLOCK_XYY);
					LoadingController.Instance.UpLoadRecharge(id2,timeStr,1);

		}

		public void BuyXYYNewYearClothesFail(int id)
		{
					// Uploads the failed purchase with status 0; no items or unlocks change.
					string timeStr = BuyAndRechargeUtil.ConvertDateTimeInt(System.DateTime.Now).ToString();
					int id2 = int.Parse(SMSItemType.UNLOCK_XYY);
					LoadingController.Instance.UpLoadRecharge(id2,timeStr,0);			
		}

 public void ShowActivityGuide()
    {
        // Uses the guide assigned in the inspector rather than MainMenuGuide.GetInstance().
        mainMenuGuide.Activity();
    }

     public void UnClockButtonHandler(UnityEngine.GameObject go)
    {
        // Closes the unlock-or-start overlay and clears IsUnClockGuide, then follows the same
        // locked/unlocked branch as OpenUpgardePopupHandler, including its reliance on the cached
        // nowHeroId and gift bag 7001.
        guideBlackBackSprite.SetActive(false);
        unClockorStart.SetActive(false);
        PlayerSession.getInstance().IsUnClockGuide = 0;
        Debug.Log("this is unclockButton");
        MusicManager.GetInstance().PlayUIAudio(MyParameter.ID_AUDIO_CLICK);

   	    int nowChangeHerId = nowHeroId;
        HeroModel nowChangeHeroModel = PlayerSession.getInstance().GetHeroModelById(nowChangeHerId);
        if(nowChangeHeroModel.IsUnLock == MyParameter.un_unlockState)
        {
   	 	    GiftBagModel giftBagModel = ConfigContext.GetInstance().GetGiftBagModelById(7001);
   	        if(nowChangeHerId == giftBagModel.HeroId)
            {
                OpenBargainGiftPopupHandler(awardMenu.gameObject);
            }
        }
        else
        {
            Vector3 posVector3 = Vector3.zero;
            posVector3 = centerAnchor.localPosition + upgardeMenu.localPosition;
            PanelController.getInstance().DisplayPopup(PanelController.UIPanelEnum.UpgradeMenuPanel, posVector3);
            PanelController.getInstance().ShowBlackBackGround();

            NotifyUtil.SendNotifyToUI(GamePlayPanelEnum.ShowThisPanel,UpgradeUIEnum.Main);
            
        }
    }


    public void CloseButtonHandler(UnityEngine.GameObject go)
    {       
        MusicManager.GetInstance().PlayUIAudio(MyParameter.ID_AUDIO_CLICK);
        // Undoes ShowUnClockOrStart: hides the overlay pair and sets IsUnClockGuide back to 0,
        // without opening anything.
        guideBlackBackSprite.SetActive(false);
        unClockorStart.SetActive(false);
        PlayerSession.getInstance().IsUnClockGuide = 0;
    }

    /// <summary>
    /// Shows the un clock or start.
    /// </summary>
    public void ShowUnClockOrStart()
    {
        guideBlackBackSprite.SetActive(true);
        // IsUnClockGuide stays 1 while the overlay is up; UnClockButtonHandler and
        // CloseButtonHandler reset it to 0.
        PlayerSession.getInstance().IsUnClockGuide = 1;
        unClockorStart.SetActive(true);
    }
    /// <summary>
    /// 返回桌面
    /// </summary>
    public void ShowQuitPanel()
    {
		//当玩法介绍未完成时不能返回
		if (PlayerSession.getInstance().PlayerInfo.IsFinishLuckDrawGuide != 0)
		{
        // Shown only once the luck draw guide flag is nonzero; otherwise the call does nothing.
        guideBlackBackSprite.SetActive(true);
        quitPanel.SetActive(true);
		}
    }

    public void HiddenQuitPanel()
    {
    	// Hides both objects ShowQuitPanel shows.
    	guideBlackBackSprite.SetActive(false);
        quitPanel.SetActive(false);
    }

    /// <summary>
    /// Sures the quit button handler.
    /// </summary>
    /// <param name="go">Go.</param>
    public void SureQuitButtonHandler(UnityEngine.GameObject go)
    {
        MusicManager.GetInstance().PlayUIAudio(MyParameter.ID_AUDIO_CLICK);
        // The logout request is made before the SDK exit call.
        LoadingController.Instance.loginProxy.Logout(NetworkUtil.HTTP_SERVER_URL );
        AndroidSDKManager.GetInstance().SMSExit();
    }

    /// <summary>
    /// Consoles the quit button handler.
    /// </summary>
    /// <param name="go">Go.</param>
    public void ConsoleQuitButtonHandler(UnityEngine.GameObject go)
    {
        MusicManager.GetInstance().PlayUIAudio(MyParameter.ID_AUDIO_CLICK);
        HiddenQuitPanel();
    }

    void MoreGameHandler(UnityEngine.GameObject go)
    {
    }

    private void ChallengeHandler(UnityEngine.GameObject go)
    {
            MusicManager.GetInstance().PlayUIAudio(MyParameter.ID_AUDIO_CLICK);

            Vector3 posVector3 = Vector3.zero;
            // Bound to awardMenu. It opens the challenge panel as a popup at rightTopAnchor plus
            // the button's offset, unlike RiskButtonHandler, which uses ShowPanel.
            posVector3 = rightTopAnchor.localPosition + go.transform.localPosition;
            
            PanelController.getInstance().DisplayPopup(PanelController.UIPanelEnum.ChallengePanel, posVector3);
            PanelController.getInstance().ShowBlackBackGround();
    }
    
     public void LuckDrawRedPointOnMainMenu(bool flag)
    {
    }
    
       public void DontGetAwardTimes()
    {
        // Rebuilds TipEverydayDutyTimes from zero as the number of quests that are finished but
        // not yet claimed. For example, (finished, claimed) pairs (1,0), (1,1) and (0,0) give 1.
        PlayerSession.getInstance().TipEverydayDutyTimes = 0;
        List<DailyQusetModel> allDailyQuestList3 = PlayerSession.getInstance().GetDailyQuest3List();
        for(int i = 0 ; i < allDailyQuestList3.Count ;i ++)
        {
            if(allDailyQuestList3[i].IsFinish == 1
               && allDailyQuestList3[i].IsGetPrize == 0)
            {
                PlayerSession.getInstance().TipEverydayDutyTimes ++;
            }
        }

    }
    
    public void EverydayDutyRedPointOnMainMenu(bool flag)
    {
        everydayDutyRedPoint.SetActive(flag);
    }

       public void RedBagRedPointOnMainMenu(bool flag)
    {
        redBageRedPoint.SetActive(flag);
    }

    public void AlertNameRedPointOnMainMenu(bool flag)
    {
        alertNameRedPoint.SetActive(flag);
    }
    
    public void HideHeroLock(string heroId)
    {
    }

    public void ChangeHeroSelectPoint()
    {   
         // Turns every dot off, then back on only at CurrentHeroIndex. An index of 2 leaves only
         // the third dot on; an index outside the list leaves all of them off.
         for(int i = 0 ; i < heroSelectPointList.Count ;i ++)
        {
            heroSelectPointList[i].SetActive(false);
            if(PlayerSession.getInstance().CurrentHeroIndex == i)
            {
                heroSelectPointList[i].SetActive(true);
            }
        }
    }

        public void ShowLockHero()
        {
                // Heroes are sorted by order (OrderBy keeps ties in their list order), and only
                // type-0 heroes take a lock point, numbered without gaps. With orders 1, 2 and 3,
                // where order 2 has another type, orders 1 and 3 use points 0 and 1. A point is
                // active when that hero's session model has IsUnLock 1.
                List<HeroModel> allHeroArrayList = ConfigContext.GetInstance().GetHeroList();
                 // 先order排序
                 List<HeroModel> allHeroArrayListSorted = allHeroArrayList.OrderBy(s => s.getOrder()).ToList();
                
                 int index = 0;
                 for (int i = 0; i < allHeroArrayListSorted.Count; i++)
                 {
                       if ((int)allHeroArrayListSorted[i].GetHeroType() == 0)
                    {
                        HeroModel assetsHeroModel = allHeroArrayListSorted[i];
                        HeroModel netHero = PlayerSession.getInstance().GetHeroModelById(assetsHeroModel.Id);
                        if (netHero.IsUnLock == 1)
                        {
                            heroLockPointList[index].SetActive(true);
                        }
                        else
                        {
                            heroLockPointList[index].SetActive(false);
                        }

                        index++;
                    }
                }
            
            
        }





    //英雄选择点
    public void SelectHeroNextButtonHandler(UnityEngine.GameObject go)
    {
        // Moving between heroes is left to HeroSelect; this panel only forwards the click.
        HeroSelect.getInstance().OnHeroMoveRight();
    }

    public void SelectHeroPreviousButtonHandler(UnityEngine.GameObject go)
    {
        HeroSelect.getInstance().OnHeroMoveLeft();
	}
	

	void BackMenuButtonHandler(UnityEngine.GameObject go)
	{
        // Opens the ClickStartGame pop rather than leaving the menu.
        PopViewCloseControl.GetInstance().ShowPop(MenuPopEnum.ClickStartGame);
	}

	void RiskButtonHandler(UnityEngine.GameObject go)
	{
		// Shows ChallengePanel through ShowPanel with no position, sets the session mask flag and
		// darkens the background.
		PanelController.getInstance().ShowPanel(PanelController.UIPanelEnum.ChallengePanel);
		PlayerSession.getInstance().IsShowMask = true;
		PanelController.getInstance().ShowBlackBackGround();

	}
}
