/*
 * Runs the end-of-run results screen. Each time it is enabled it applies the selected hero's score
 * and coin bonuses to the session, checks task progress, and may open one gift or achievement
 * pop-up. It also animates the score and star labels and builds a posed hero model. Label
 * animation goes through UILabelStartCountUp and the CountUp coroutine, which share the single
 * myDoCountFinish field, so the star count-up chains a second stage through
 * UpdateCoinGoldLabelOver. The buttons return to the menu, start a new run in the PlayGame scene,
 * or hide themselves while a share runs until ShareFinish restores them.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class N115_Settlement : MonoBehaviour {
	/// <summary>
	/// 结算界面
	/// </summary>
	public delegate void DoCountUpFinish(float count);//声明

	
	/// <summary>
	/// Holds only one pending callback. Each call of the callback-taking UILabelStartCountUp
	/// overwrites it, and the first CountUp to finish runs it and then sets it to null.
	/// </summary>
	public DoCountUpFinish myDoCountFinish;//声明 output

    public GameObject n115_OnceAgainButton;//再来一次
	public GameObject n115_CloseButton;//回主城
    public GameObject n115_UpgradeButton;//升级分享
    public GameObject n115_SuperMaketButton;//超级商店

    public UILabel n115_ScoreLabel; //跑分
	public UILabel n115_StarLabel;//阳光
	public UILabel n115_RedBagLabel;//收集的红包数

    public UILabel n115_HistoryHighScoreLable;//历史最高分
    public GameObject highScoreIcon;//high score 标志

    public UISprite n115_HeroIcon;
    public Transform heromodel;
    public Transform bestviewformodel;

    /// <summary>
    /// Turned on after the first star count-up only when GoldCoinStep is 2.
    /// </summary>
    public GameObject doubleStarIcon;

    /// <summary>
    /// Shows the hero level's coin bonus as a percentage, e.g. (+50%) for an addition of 0.5;
    /// hidden while the first star count-up runs.
    /// </summary>
    public UILabel addLabel;

    /// <summary>
    /// Raw performance points before the level bonus: the first star count-up ends at this value
    /// and the second starts from it.
    /// </summary>
    float tempStarNum;

    [HideInInspector]
    public List<GameObject> cloudList = new List<GameObject>();

    public UILabel n115_UpgradeLabel; // 按钮文字— 分享
    public GameObject n115_Buttons;
    public GameObject n115_GameIcon;
    public GameObject closeShare;

    /// <summary>
    /// Shows the session's coin total, 1.2 s after the bonus stage starts, or at once when there
    /// are no points.
    /// </summary>
    public UILabel starNumAfterBiaoXianFenLabel;

	/// <summary>
	/// Performance points after the hero level's coin bonus, e.g. 200 raw with GoldCoinAddition 0.5
	/// gives 300.
	/// </summary>
	float biaoXianFen;

	/// <summary>
	/// Wires the buttons once. Both the close and super-shop buttons lead to HomeButtonHandler, and
	/// the upgrade button runs the share flow.
	/// </summary>
	void Awake () {
        UIEventListener.Get(n115_OnceAgainButton).onClick += OnceAgainButtonHandler;
		UIEventListener.Get(n115_CloseButton).onClick += HomeButtonHandler;
        UIEventListener.Get(n115_SuperMaketButton).onClick += HomeButtonHandler;
        UIEventListener.Get(closeShare).onClick += CloseShareHandler;
        
        UIEventListener.Get(n115_UpgradeButton).onClick += WeiChatShareButtonHandler;
        n115_UpgradeLabel.text = "分享";
	}

	private void ShowCloud1(){    
		cloudList[1].SetActive(true);
	}
	private void ShowCloud0(){
		cloudList[0].SetActive(true);
	}
	private void ShowCloud2(){
		cloudList[2].SetActive(true);
	}
	/// <summary>
	/// Runs on every opening of the screen, so the bonus and task updates below are applied once
	/// per showing; the bonus values are read before ResetSessionData is called.
	/// </summary>
	void OnEnable () {

        HeroModel hero = PlayerSession.getInstance().GetHeroModelById(PlayerSession.getInstance().selectHeroId);
        // Passes score × (ScoreAddition − 1), rounded by Convert.ToInt32 to the nearest integer
        // with ties to even; e.g. score 1000 with ScoreAddition 1.2 passes 200.
        PlayerSession.getInstance().setPlayScore(System.Convert.ToInt32(PlayerSession.getInstance().GetPlayScore() * (hero.ScoreAddition - 1)));
        HeroLvModel lvModel = ConfigContext.GetInstance().GetHeroLvByLv(hero.Level);
        this.tempStarNum = PlayerSession.getInstance().GetBiaoXianFen();
        biaoXianFen = PlayerSession.getInstance().GetBiaoXianFen() * (1 + lvModel.GoldCoinAddition);
        // Coins are 7.5% of the boosted points, rounded, then multiplied by GoldCoinStep; e.g. 400
        // boosted points give 30, or 60 when GoldCoinStep is 2.
        PlayerSession.getInstance().setGoldCoins((int)((PlayerSession.getInstance().GoldCoinStep)* System.Convert.ToInt32(biaoXianFen*0.075f)));
        PlayerSession.getInstance().IsShowSetlementPop = true;
        //保存基本信息
        PlayerSession.getInstance().ResetSessionData();

        UpdateScoreLabel(PlayerSession.getInstance().GetPlayScore(), string.Empty);
        // The count only selects the animated or the zero branch; the animation itself first
        // counts from 0 to tempStarNum.
        UpdateCoinGoldLabel(System.Convert.ToInt32(biaoXianFen), string.Empty);
		UpdateMineGrade();
		
        // The coroutine waits one frame before swapping in the hero model.
        StartCoroutine("UpdateHeroIcon");
		
        // Task checks run only when the session has a task list; each task is looked up by id and
        // acts only when its first condition equals 1.
        if (PlayerSession.getInstance().GetCustomList().Count > 0)
        {
            if (PlayerSession.getInstance().GetCustomById(49008).getCondiction1() == 1)
            {
                if (PlayerSession.getInstance().GetPlayScore() >= PlayerSession.getInstance().GetCustomById(49008).getCondiction2())
                {
                    PlayerSession.getInstance().saveCustomData_Finished(PlayerSession.getInstance().GetCustomById(49008));
                }
            }
            // Streak rule: a run scoring at least condition 3 raises the stored count by one, and
            // any other run resets it to 0; e.g. with condition 2 at 3, the task completes after
            // three such runs in a row.
            if (PlayerSession.getInstance().GetCustomById(49009).getCondiction1() == 1 && PlayerSession.getInstance().GetPlayScore() >= PlayerSession.getInstance().GetCustomById(49009).getCondiction3())
            {
                PlayerSession.getInstance().SaveEndless_Continuous_FewTimes_Score_Reward(PlayerSession.getInstance().GetEndless_Continuous_FewTimes_Score_Reward() + 1);
            }
            else {
                Debug.Log("is reset data ");
                PlayerSession.getInstance().SaveEndless_Continuous_FewTimes_Score_Reward(0);
            }
            // Checked after the update above, so the run just finished already counts toward the
            // streak.
            if (PlayerSession.getInstance().GetEndless_Continuous_FewTimes_Score_Reward() >= PlayerSession.getInstance().GetCustomById(49009).getCondiction2())
            {
                PlayerSession.getInstance().saveCustomData_Finished(PlayerSession.getInstance().GetCustomById(49009));
            }
            if (PlayerSession.getInstance().GetCustomById(49010).getCondiction1() == 1 )
            {
                if (PlayerSession.getInstance().GetRedBagCount() >= PlayerSession.getInstance().GetCustomById(49010).getCondiction2())
                {
                    PlayerSession.getInstance().saveCustomData_Finished(PlayerSession.getInstance().GetCustomById(49010));
                }
            }
            // Same streak rule as task 49009, using the red bag count and its own stored counter.
            if (PlayerSession.getInstance().GetCustomById(49011).getCondiction1() == 1 && PlayerSession.getInstance().GetRedBagCount() >= PlayerSession.getInstance().GetCustomById(49011).getCondiction3())
            {
                PlayerSession.getInstance().SaveEndless_Continuous_FewTimes_CollectSun_Reward(PlayerSession.getInstance().GetEndless_Continuous_FewTimes_CollectSun_Reward() + 1);
            }
            else {
                PlayerSession.getInstance().SaveEndless_Continuous_FewTimes_CollectSun_Reward(0);
            }
            if (PlayerSession.getInstance().GetEndless_Continuous_FewTimes_CollectSun_Reward() >= PlayerSession.getInstance().GetCustomById(49011).getCondiction2())
            {
                PlayerSession.getInstance().saveCustomData_Finished(PlayerSession.getInstance().GetCustomById(49011));
            }
        }
        //第6局和第3局后都处理直尊岛礼包
        if (PlayerSession.getInstance().NowActivityId == 0)
        {                      
            ClothesModel mClothesModel = PlayerSession.getInstance().GetClothesModelById(MyParameter.myyMoRenClothesId);
            // Only while NowActivityId is 0, and at most one pop-up per settlement: the first gift
            // on daily play counts 6, 12, 18… while unbought, the second on 3, 9, 15… while the
            // default clothes are locked, otherwise a newly finished achievement title.
            if (PlayerSession.getInstance().PlayerInfo.TodayPlayGameTimes % 6 == 0 && PlayerSession.getInstance().PlayerInfo.TodayPlayGameTimes != 0 && PlayerSession.getInstance().PlayerInfo.IsBuyZhiZunDaoJuLiBao == 0)
            {
                PopViewGamePlayControl.getInstance().ShowLiBao(LiBaoZhuFuEnum.XinShouLiBao);
            }
            else if ((PlayerSession.getInstance().PlayerInfo.TodayPlayGameTimes-3) % 6 == 0 && PlayerSession.getInstance().PlayerInfo.TodayPlayGameTimes != 0 && mClothesModel.IsUnLock == 0)
            {
                PopViewGamePlayControl.getInstance().ShowLiBao(LiBaoZhuFuEnum.MYYDaLiBao);
            }
            else if (PlayerSession.getInstance().GetIsHaveNewFinishAchieve()) {
                PopViewGamePlayControl.getInstance().ShowFinishTitlePop();
                ShowFinishTitleSuccess.GetInstance().ChangeUIInfo(PlayerSession.getInstance().GetFirstNewFinishAchieve());
            }
        }
        // Clears state left from an earlier showing; Finish turns the record icon back on when
        // earned.
        highScoreIcon.SetActive(false);
        n115_Buttons.SetActive(true);
        n115_GameIcon.SetActive(false);
        addLabel.gameObject.SetActive(false);
        // Clouds appear one after another at 0, 0.6 and 1.2 seconds of scaled time.
        Invoke("ShowCloud0",0f);
		Invoke("ShowCloud1",0.6f);
		Invoke("ShowCloud2",1.2f);
	}
 
	/// <summary>
	/// Saves this run's score to the totals and today's best, detaches the music object and resets
	/// its transform, then loads the menu 0.3 s later through Invoke.
	/// </summary>
	private void HomeButtonHandler(GameObject go)
    {
        PlayerSession.getInstance().IsFromGamePlayToMainMenu = true;
        MusicManager.GetInstance().PlayUIAudio(14024);
        PlayerSession.getInstance().SavePlayerMaxCountAndTotalCount(PlayerSession.getInstance().GetPlayScore());
        PlayerSession.getInstance().SavePlayerTodayHighScore(PlayerSession.getInstance().GetPlayScore());
        MusicManager.GetInstance().GetMusicGameObject().transform.parent = null;
        MusicManager.GetInstance().GetMusicGameObject().transform.position = Vector3.zero;
        MusicManager.GetInstance().GetMusicGameObject().transform.rotation = Quaternion.identity;
        MusicManager.GetInstance().GetMusicGameObject().transform.localScale = Vector3.zero;
        // Revive counts above 1 are reported before the counter is reset for the next run.
        if (PlayerSession.getInstance().IsReviveTimes > 1) { DataEyeEvent.GetInstance().ContinueUseReviveTimes(PlayerSession.getInstance().IsReviveTimes); }
        PlayerSession.getInstance().IsReviveTimes = 0;
        Invoke("LoadLevel", 0.3f);

    }

	/// <summary>
	/// Starts another run directly. Time scale is restored, the score is saved as in
	/// HomeButtonHandler, session data is prepared for a new game, and the PlayGame scene is
	/// loaded.
	/// </summary>
	private void OnceAgainButtonHandler(GameObject go)
    {

        Time.timeScale = 1;
        MusicManager.GetInstance().PlayUIAudio(14025);
        PlayerSession.getInstance().SavePlayerMaxCountAndTotalCount(PlayerSession.getInstance().GetPlayScore());
        PlayerSession.getInstance().SavePlayerTodayHighScore(PlayerSession.getInstance().GetPlayScore());
        MusicManager.GetInstance().GetMusicGameObject().transform.parent = null;
        MusicManager.GetInstance().GetMusicGameObject().transform.position = Vector3.zero;
        MusicManager.GetInstance().GetMusicGameObject().transform.rotation = Quaternion.identity;
        MusicManager.GetInstance().GetMusicGameObject().transform.localScale = Vector3.zero;
        PlayerSession.getInstance().NowActivityId = 0;//开始新局
        if (PlayerSession.getInstance().IsReviveTimes > 1) { DataEyeEvent.GetInstance().ContinueUseReviveTimes(PlayerSession.getInstance().IsReviveTimes); }
        PlayerSession.getInstance().IsReviveTimes = 0;
		
        PlayerSession.getInstance().PlayGameTimes++;
        // Hero order is 1-based and the index 0-based, e.g. order 2 gives index 1.
        PlayerSession.getInstance().CurrentHeroIndex = (ConfigContext.GetInstance().GetHeroByID(PlayerSession.getInstance().selectHeroId).getOrder() - 1);
        // An active object named LoadingData must exist here; it is moved to the scene root before
        // the level switch.
        GameObject temp =  GameObject.Find("LoadingData");
        temp.transform.parent = null;
        PlayerSession.getInstance().ResetDataInStarNewGame();


        //变更共鸣技能的状态
        SpecialSkillController.GetInstance().ChangeActiveSkill(PlayerSession.getInstance().selectHeroId);

        LoadingController.Instance.SwitchLevel("PlayGame", false);
    }

    /// <summary>
    /// isCanShareNow blocks a second share until ShareFinish sets it again; while sharing, the
    /// button row is hidden and the game icon shown.
    /// </summary>
    private void WeiChatShareButtonHandler(GameObject go)
    {
        MusicManager.GetInstance().PlayUIAudio(14024);
        if(!PlayerSession.getInstance().isCanShareNow)
        {
            Debug.Log("return");
            return;
        }

        PlayerSession.getInstance().isCanShareNow = false;

        n115_Buttons.SetActive(false);
        n115_GameIcon.SetActive(true);

        // Until the daily share prize is taken the plain WeChat share is used; after that a screen
        // capture is shared.
        if (PlayerSession.getInstance().PlayerInfo.IsGetEveryDaySharePrize == 0)
        {
            AndroidSDKManager.GetInstance().WeiChatShare(ShareFinish);
        }
        else
        {
            AndroidSDKManager.GetInstance().CaptureScreenAndShare(0f, 0f, 1f, 1f, ShareFinish);
        }
    }

    /// <summary>
    /// Lets the player restore the buttons without waiting for the SDK callback.
    /// </summary>
    private void CloseShareHandler(GameObject go)
    {
        ShareFinish();
    }

    private void ShareFinish()
    {
        PlayerSession.getInstance().isCanShareNow = true;
        n115_Buttons.SetActive(true);
        n115_GameIcon.SetActive(false);
    }

    //升级
    private void UpgradeButtonHandler(GameObject go) {
        MusicManager.GetInstance().PlayUIAudio(14024);
        PopViewGamePlayControl.getInstance().ShowUpgradePop();
    }
    //超级商店
    private void SuperMaketButtonHandler(GameObject go) {
        MusicManager.GetInstance().PlayUIAudio(14024);
        PopViewGamePlayControl.getInstance().ShowSuperMaketPop();
    }
	
    private void LoadLevel() {
        LoadingController.Instance.SwitchLevel("Menu", false);
    }

    //跑分
    public void UpdateScoreLabel(int count,string str) {
        // A non-zero score counts up from 0 and plays the voice at the end; zero is written at
        // once and the voice plays immediately.
        if (count != 0)
           UILabelStartCountUp(0, count, 0.5f, 0, n115_ScoreLabel, Finish, str,true);        
        else
        {
            n115_ScoreLabel.text = count.ToString() + str;
            PlayVoice();
        }
        
    }

    /// <summary>
    /// Shows the record icon when this run beats the stored MaxCount; the argument is ignored, so
    /// UpdateCoinGoldLabelOver can call it with 0.
    /// </summary>
    void Finish(float count)
    {
        if (PlayerSession.getInstance().GetPlayScore() > PlayerSession.getInstance().PlayerInfo.MaxCount)
            highScoreIcon.SetActive(true);
    }
	//阳光
	public void UpdateCoinGoldLabel(int count,string str) {
        // Non-zero points run the first stage, from 0 to the raw points, and hand over to
        // UpdateCoinGoldLabelOver. Because this call replaces the Finish callback set by
        // UpdateScoreLabel, UpdateCoinGoldLabelOver calls Finish itself.
        if (count != 0)
        {
            addLabel.gameObject.SetActive(false);
            UILabelStartCountUp(0, tempStarNum, 0.5f, 0, n115_StarLabel, UpdateCoinGoldLabelOver, str, false);

        }
        else
        {
            // With no points both stages are skipped and the coin total is shown immediately.
            addLabel.gameObject.SetActive(true);
            n115_StarLabel.text = count.ToString();
            starNumAfterBiaoXianFenLabel.text = PlayerSession.getInstance().GetPlayGoldCoins().ToString();
        }
		
	}

    /// <summary>
    /// Second stage: shows the level bonus and the double icon when GoldCoinStep is 2, then after
    /// 0.7 counts from the raw to the boosted points; e.g. 200 raw with addition 0.5 ends at 300.
    /// </summary>
    void UpdateCoinGoldLabelOver(float count) {
        Finish(0);
        HeroModel hero = PlayerSession.getInstance().GetHeroModelById(PlayerSession.getInstance().selectHeroId);
        HeroLvModel lvModel = ConfigContext.GetInstance().GetHeroLvByLv(hero.Level);
        this.addLabel.text = "(+"+lvModel.GoldCoinAddition*100+"%)";
        addLabel.gameObject.SetActive(true);
        if (PlayerSession.getInstance().GoldCoinStep == 2)
        {
            ShowDoubleStarIcon();
        }
        else
        {
            doubleStarIcon.SetActive(false);
        }

        // Uses the overload without a callback, so nothing runs when this stage ends.
        UILabelStartCountUp(tempStarNum, System.Convert.ToInt32(biaoXianFen), 0.5f, 0.7f, n115_StarLabel, string.Empty, false);

        // Adds this stage's delay and duration to make 1.2 s, though CountUp measures duration in
        // frames rather than seconds.
        Invoke("ShowStarNumAfterBiaoXianFen",0.5f + 0.7f);
    }

    void ShowStarNumAfterBiaoXianFen()
    {
        starNumAfterBiaoXianFenLabel.text = PlayerSession.getInstance().GetPlayGoldCoins().ToString();
    }

    void ShowDoubleStarIcon()
    {
        doubleStarIcon.SetActive(true);
    }
		

	/// <summary>
	/// Replaces any pending callback before starting the coroutine.
	/// </summary>
	void UILabelStartCountUp(float from , float to , float time , float delayTime, UILabel label, DoCountUpFinish doCountFinishFuc,string str,bool isPlayVoice)
	{		
		myDoCountFinish = doCountFinishFuc;		
		StartCoroutine(CountUp(  from ,  to ,  time ,  delayTime,  label, str,  isPlayVoice));
	}
    void UILabelStartCountUp(float from , float to , float time , float delayTime, UILabel label,string str,bool isPlayVoice)
    {
        StartCoroutine(CountUp(from, to, time, delayTime, label,str,isPlayVoice));
    }

  /// <summary>
  /// After a WaitForSeconds delay in scaled time, tp advances a fixed 0.02 per frame, so time is
  /// counted in frames: 0.5 takes about 25 frames at any frame rate. Each frame shows the floored
  /// interpolated value plus str.
  /// </summary>
  IEnumerator CountUp(float from, float to, float time, float delayTime, UILabel label, string str, bool isPlayVoice) {
        yield return new WaitForSeconds(delayTime);
        float nowNum = 0;
        float tp = 0;
        while (tp < time)
        {
            nowNum = Mathf.Lerp(from , to, tp / time);
            label.text = Mathf.FloorToInt(nowNum) + str;
            tp += 0.02f;
            yield return null;
        }
        // Writes the exact end value; whole float values print without decimals, e.g. 220.
        label.text = to.ToString() + str;
        if (isPlayVoice)
        {
            PlayVoice();
        }
	    // Cleared after the call, so when two count-ups overlap only the first to finish runs the
	    // callback.
	    if(myDoCountFinish != null){
			myDoCountFinish(to);//生成的方法原型不是DoCountUpFinish，而是具体的！
			myDoCountFinish = null;
	    }
    }
    void PlayVoice()
    {
        MusicManager.GetInstance().PlayUIAudio(14067);
    }

    //历史最高分、收集的红包数
	public void UpdateMineGrade() {

        // The record line shows the larger of this run's score and the stored MaxCount, because
        // the score is saved later, in the button handlers.
        n115_RedBagLabel.text = PlayerSession.getInstance().GetRedBagCount().ToString();//红包数
        //历史最高分
        if (PlayerSession.getInstance().GetPlayScore() > PlayerSession.getInstance().PlayerInfo.MaxCount)
            n115_HistoryHighScoreLable.text = "历史最高分：" + PlayerSession.getInstance().GetPlayScore();
        else
            n115_HistoryHighScoreLable.text = "历史最高分：" + PlayerSession.getInstance().PlayerInfo.MaxCount;
	}

    /// <summary>
    /// Waits one frame, sets the big icon of the selected hero's clothes, then replaces any model
    /// under heromodel with a fresh instance of the clothes prefab.
    /// </summary>
    IEnumerator UpdateHeroIcon()
    {
        yield return null;
        HeroModel model = PlayerSession.getInstance().GetHeroModelById(PlayerSession.getInstance().selectHeroId);
        ClothesModel configClothesModel = ConfigContext.GetInstance().GetClothesModelById(model.NowSelectClothesId);
        n115_HeroIcon.spriteName = configClothesModel.getBigIcon();

        int nowHeroId = PlayerSession.getInstance().selectHeroId;
        HeroModel pModel = PlayerSession.getInstance().GetHeroModelById(nowHeroId);
        ClothesModel clothesModel = ConfigContext.GetInstance().GetClothesModelById(pModel.NowSelectClothesId);

        GameObject prefab =  GameAssetPool.GetInstance().GetPrefab(clothesModel.getClothesName(), clothesModel.getAssetPass());



        // Clearing old children keeps repeated showings from stacking models.
        GameObjectUtil.DestroyChildren(heromodel);
        Transform heroObject = GameObjectUtil.InstantiateObject(prefab.transform);//返回预知加载的值

        heroObject.transform.parent = heromodel;
        // Kept inactive while layer and transform are set; it is activated after the layer is
        // copied to all children.
        heroObject.gameObject.SetActive(false);

        var layer = heromodel.gameObject.layer;
        heroObject.gameObject.layer = layer;
        // Takes bestviewformodel's local pose, so the display pose is set by editing that
        // transform.
        heroObject.transform.localPosition = bestviewformodel.localPosition;
        heroObject.transform.localRotation = bestviewformodel.localRotation;
        heroObject.transform.localScale = bestviewformodel.localScale;
        GameObjectUtil.CopyParentLayerToChildren(heroObject);

        heroObject.gameObject.SetActive(true);
        Animator heroAnim = heroObject.GetComponent<Animator>();

        // The prefab root must carry an Animator, or these calls throw.
        heroAnim.speed = 0.8f;
        heroAnim.SetBool(Animator.StringToHash("isDisplayVictory"), true);
    }

}
