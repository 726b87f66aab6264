/*
 * Game-over screen. On enable it counts the run's score, coins and distance up from zero, shows
 * the player's level and experience bar, compares the score with the stored best and today's best,
 * and spawns a card for each achievement type's first unclaimed achievement. Awake rescales the
 * session score by the hero's ScoreAddition, which happens before OnEnable reads it. Coins get a
 * second count-up once the first one ends, after the hero level's GoldCoinAddition is applied. The
 * restart click saves the score records, resets the session and loads the Menu scene 0.3 s later.
 * Other buttons slide the panel, open upgrading or switch to the rank list.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class GameOverPanel : MonoBehaviour {

	public GameObject n115_HomeButton;
	public GameObject n115_UpgradeButton;
	public GameObject n115_SuperMaketButton;
	
	public UILabel n115_ScoreLabel;
	public UILabel n115_StarLabel;
	public UILabel n115_RedBagLabel;
	public UILabel n115_HistoryHighScoreLable;
	public UILabel n115_TodayHighScoreLabel;
	public UILabel n115_LateFiveTimesScoreLabel1;
	public UILabel n115_LateFiveTimesScoreLabel2;
	public UILabel n115_LateFiveTimesScoreLabel3;
	public UILabel n115_LateFiveTimesScoreLabel4;
	public UILabel n115_LateFiveTimesScoreLabel5;
	public UISprite n115_HeroIcon;
	
	public Transform reStartButton;
	public Transform rightButton;
	public Transform leftButton;
	public GameObject target;
	public Transform upgradeButton;
	public Transform rankListButton;
	
	public UILabel  scoreLabel;
	public UILabel  goldCoinLabel;
	public UISprite doubleGoldCoinSprite;
	public UISprite doubleScoreSprite;
	public UILabel  distanceLabel;
	public UILabel  currentExpLabel;
	public UILabel  totalExpLabel;
	public UISprite expBar;
	public UILabel  nowLevelLabel;
	
	public Transform  spawnParent;
	public Transform[] spawnPoints;
	public Transform hasFinishAchieveParent;
	
	public GameObject finishAchievePrefab;

	private bool  isShowScoreNumber;           //是否加载数字游戏过
	private bool  isShowGoldCoinNumber;        
	private bool  isShowDistanceNumber;        
	
	private int   scoreIndex;                  //循环数
	private int   scoreStep  = 1;              //与设置有关系
	
	private int   goldCoinIndex;
	private int   goldCoinStep = 1;            //与设置有关系
	
	private int   distanceIndex;
	private int   distanceStep = 1;            //与设置有关系
	
	/// <summary>
	/// Completion callback for a count-up. Only the six-argument UILabelStartCountUp sets it, and
	/// CountUp clears it after calling it once.
	/// </summary>
	public DoCountUpFinish myDoCountFinish;


	void Awake()
	{
		HeroModel heroModel = PlayerSession.getInstance().GetHeroModelById(PlayerSession.getInstance().selectHeroId);
		
		Debug.Log("33222222 befroe-->" + PlayerSession.getInstance().GetPlayScore() + "nowHeroModel.ScoreAddition->" + heroModel.ScoreAddition);
		
		// setPlayScore adds: the score times ScoreAddition minus one is the bonus, so 1000 points
		// with ScoreAddition 1.5 becomes 1500. Awake runs once per instance, so this happens only on
		// the first load.
		PlayerSession.getInstance().setPlayScore(Convert.ToInt32(PlayerSession.getInstance().GetPlayScore() * (heroModel.ScoreAddition - 1.0f)));
		
		Debug.Log("33333 after-->"+PlayerSession.getInstance().GetPlayScore());
	}

	void Start () {

		UIEventListener.Get(reStartButton.gameObject).onClick  += this.HomeButtonHandler;
		UIEventListener.Get(reStartButton.gameObject).onClick  += this.ReStartButtonHandler;
		UIEventListener.Get(rightButton.gameObject).onClick    += this.RightButtonHandler;
		UIEventListener.Get(leftButton.gameObject).onClick     += this.LeftButtonHandler;
		UIEventListener.Get(upgradeButton.gameObject).onClick  += this.UpgradeButtonHandler;
		UIEventListener.Get(rankListButton.gameObject).onClick += this.RankListButtonHandler;
		
	}
  
    void OnEnable()
    {
        // Score, coins and distance start their count-ups in the same frame; only the coin
        // count-up passes a completion callback.
        UpdateScoreLabel(PlayerSession.getInstance().GetPlayScore());
        UpdateCoinGoldLabel(PlayerSession.getInstance().GetPlayGoldCoins());
        UpdateDistanceLabel((int)PlayerSession.getInstance().PlayDistance);
        ShowPlayerExp();
		StartCoroutine (SpawanInspector ());
		
		// CountUp first yields on its delay, so this text is written right after the count-up
		// starts and is then overwritten each frame until it ends on the final score.
		n115_ScoreLabel.text = PlayerSession.getInstance().GetPlayScore() + "";
		n115_StarLabel.text = PlayerSession.getInstance().GetPlayGoldCoins() + "";
		n115_RedBagLabel.text = "0";
		// Shows whichever is higher, this run's score or the stored MaxCount; on a tie the stored
		// value is shown. Nothing is saved here.
		if(PlayerSession.getInstance().GetPlayScore() > PlayerSession.getInstance().PlayerInfo.MaxCount)
		{
			n115_HistoryHighScoreLable.text = PlayerSession.getInstance().GetPlayScore() + "";
		}
		else
		{
			n115_HistoryHighScoreLable.text = PlayerSession.getInstance().PlayerInfo.MaxCount + "";
		}
		
		if(PlayerSession.getInstance().GetPlayScore() > PlayerSession.getInstance().PlayerInfo.TodayHighScore)
		{
			n115_TodayHighScoreLabel.text = PlayerSession.getInstance().GetPlayScore() + "";
		}
		else
		{
			n115_TodayHighScoreLabel.text = PlayerSession.getInstance().PlayerInfo.TodayHighScore + "";
		}
		
		n115_LateFiveTimesScoreLabel1.text = string.Empty;
		n115_LateFiveTimesScoreLabel2.text = string.Empty;
		n115_LateFiveTimesScoreLabel3.text = string.Empty;
		n115_LateFiveTimesScoreLabel4.text = string.Empty;
		n115_LateFiveTimesScoreLabel5.text = string.Empty;
		
    }
    
    void PlayNumberRollAudio()
    {
    	AudioClip iClip = GameAssetPool.GetInstance().GetAudioClip(14008);
    	MusicManager.GetInstance().PlayEffectAudio(iClip, true);
    }
	
	void RightButtonHandler(GameObject go)
	{
		MusicManager.GetInstance().PlayUIAudio(14024);
		
		// Slides target to local x -350 and swaps which arrow is visible; LeftButtonHandler moves
		// it back to x 0.
		iTween.MoveTo(this.target, iTween.Hash("isLocal", true, "x", -350.0f));
		this.rightButton.gameObject.SetActive(false);
		this.leftButton.gameObject.SetActive(true);
	}
	
	void LeftButtonHandler(GameObject go)
	{
		MusicManager.GetInstance().PlayUIAudio(14024);
		
		iTween.MoveTo(this.target, iTween.Hash("x", 0.0f, "isLocal", true));
		this.leftButton.gameObject.SetActive(false);
		this.rightButton.gameObject.SetActive(true);
	}
	
	void UpgradeButtonHandler(GameObject go)
	{
		MusicManager.GetInstance().PlayUIAudio(14024);
		
		BuyAndRechargeUtil.FullLvUp(UpgradeUIEnum.GameOver);
	}
	
	void HomeButtonHandler(GameObject go)
	{
		MusicManager.GetInstance().PlayUIAudio(14024);
		
        PlayerSession.getInstance().SavePlayerMaxCountAndTotalCount(PlayerSession.getInstance().GetPlayScore());
        PlayerSession.getInstance().SavePlayerTodayHighScore(PlayerSession.getInstance().GetPlayScore());
		PlayerSession.getInstance().ResetSessionData();

		// Invoke looks LoadLevel up by name, so renaming that method means changing this string
		// too.
		Invoke("LoadLevel", 0.3f);
	}
	
	void RankListButtonHandler(GameObject go)
	{
		MusicManager.GetInstance().PlayUIAudio(14024);
		
		// The rank list is shown before the notify, so it is active when told to fill itself for
		// the GameOver type.
		GamePlayPanelController.getInstance().HidePopup(GamePlayPanelController.GamePlayUIPanelEnum.GameOverPanel);
		GamePlayPanelController.getInstance().DisplayPopup(GamePlayPanelController.GamePlayUIPanelEnum.RankListPanel);
		NotifyUtil.SendNotifyToUI(GamePlayPanelEnum.UpdateRankListShowInfo, RankListUIType.GameOver);
	}
	
	void ReStartButtonHandler(GameObject go)
	{
		MusicManager.GetInstance().PlayUIAudio(14024);
		
	    PlayerSession.getInstance().SavePlayerMaxCountAndTotalCount(PlayerSession.getInstance().GetPlayScore());
        PlayerSession.getInstance().SavePlayerTodayHighScore(PlayerSession.getInstance().GetPlayScore());
		PlayerSession.getInstance().ResetSessionData();
		
		Invoke("LoadLevel", 0.3f);
	}
	
	void LoadLevel()
	{
		LoadingController.Instance.SwitchLevel("Menu", false);
	}
	
	void ShowPlayerExp()
	{
		int nowLevel  = PlayerSession.getInstance().PlayerInfo.PlayerLevel;
		this.nowLevelLabel.text  = nowLevel + "";
		
		int totalExp = PlayerSession.getInstance().PlayerInfo.PlayerExp;
		
		PlayerLvModel playerLvModel = ConfigContext.GetInstance().GetPlayerLvModelByLv(nowLevel);
		
		// Experience into the current level is MaxExp - (TotalMaxExp - PlayerExp); with MaxExp
		// 200, TotalMaxExp 500 and PlayerExp 420 that is 200 - 80 = 120.
		int nowExp = (playerLvModel.MaxExp - (playerLvModel.TotalMaxExp - totalExp));
		this.currentExpLabel.text = nowExp + "";
		this.totalExpLabel.text   = playerLvModel.MaxExp + "";
		
		// At zero the bar is hidden instead of being drawn with no width.
		if(nowExp == 0)
		{
			this.expBar.gameObject.SetActive(false);
		}
		else
		{
			// 178 is the full bar width. Integer math multiplies first, so 120 of 200 gives 21360
			// / 200 = 106, with the .8 dropped.
			expBar.width = 178 * nowExp / playerLvModel.MaxExp;
			this.expBar.gameObject.SetActive(true);
		}
	}
	
	//设置TotalScoreLabel的数值
	public void UpdateScoreLabel(int count)
	{
	   // Zero is written directly without starting a count-up.
	   if(count != 0)
	   {
	       UILabelStartCountUp(0, count, 0.5f, 0, n115_ScoreLabel);
	   }
	   else
	   {
	   		n115_ScoreLabel.text = count.ToString();
	   }
	}
	
	//设置GoldCoinLabel的数值
	public void UpdateCoinGoldLabel(int count)
	{
		// A GoldCoinStep of 2 shows the doubled-coins badge; any other value hides it.
		if(PlayerSession.getInstance().GoldCoinStep == 2)
		{
			this.doubleGoldCoinSprite.gameObject.SetActive(true);
		}
		else
		{
			this.doubleGoldCoinSprite.gameObject.SetActive(false);
		}
	
	    if(count != 0)
	    {
  		   // When this count-up ends, UpdateCoinGoldLabelOver applies the level bonus and counts
  		   // again from the shown number.
  		   UILabelStartCountUp(0, count, 0.5f, 0, goldCoinLabel, UpdateCoinGoldLabelOver); 
  		}
  		else
  		{
  			goldCoinLabel.text = count.ToString();
  		}
	}
	
	void UpdateCoinGoldLabelOver(float count)
	{
		HeroModel heroModel = PlayerSession.getInstance().GetHeroModelById(PlayerSession.getInstance().selectHeroId);
		HeroLvModel heroLvModel = ConfigContext.GetInstance().GetHeroLvByLv(heroModel.Level);
		// Multiplies the session coins by the hero level's GoldCoinAddition and stores the result;
		// 100 coins with an addition of 1.5 become 150. Convert.ToInt32 rounds to the nearest
		// integer, with halves going to the even one.
		PlayerSession.getInstance().setGoldCoins(Convert.ToInt32(PlayerSession.getInstance().GetPlayGoldCoins() * heroLvModel.GoldCoinAddition));
		Debug.Log("addition->"+(heroLvModel.GoldCoinAddition*100) + "%");
		// Continues from the value the first count-up ended on, after a 2 s delay. It uses the
		// overload without a callback, so the chain stops here.
		UILabelStartCountUp(count, PlayerSession.getInstance().GetPlayGoldCoins(), 0.5f, 2, goldCoinLabel); 
	}
	
	//设置DistanceLabel的数值
	public void UpdateDistanceLabel(int count)
	{
	   if(count != 0)
	   {
	       UILabelStartCountUp(0, count, 0.5f, 0, distanceLabel);
	   }
	   else
	   {
	   	   distanceLabel.text = count.ToString();
	   }
	}
	
	/// <summary>
	/// 生成预言品的检查器
	/// </summary>
	/// <returns>
	/// The inspector.
	/// </returns>
	IEnumerator SpawanInspector()
	{
		// Falls back to the children of spawnParent when no spawn points are assigned in the
		// Inspector.
		if(spawnPoints == null || spawnPoints.Length == 0)
		{
			this.spawnPoints = GameObjectUtil.GetChildren (this.spawnParent);
		}
		
		yield return null;
		yield return null;
		
		// If spawnParent has no children either, no cards are created.
		if(spawnPoints.Length > 0)
		{
			List <AchieveModel> oldModels = UpdateShowAchieveList();
			// Cards follow ascending ShowOrder. OrderBy is a stable sort, so equal orders keep the
			// type-list order.
			List <AchieveModel> models = oldModels.OrderBy(s => s.ShowOrder).ToList();
			StartCoroutine (CreateAchieve (models));
		}
	}
	
	IEnumerator CreateAchieve(List<AchieveModel> models)
	{
		yield return null;
		
		// Each card takes the position of the spawn point with the same index, and one frame
		// passes between cards.
		for(int i = 0; i < models.Count; i++)
		{	
			// Icon and target come from the config entry; Id and finish flag come from the
			// player's session record of the same achievement.
			AchieveModel cModel = ConfigContext.GetInstance().GetAchieveById(models[i].Id);
			AchieveModel pModel = PlayerSession.getInstance().GetAchieveModelById(cModel.Id);
			
			GameObject go = CreateAchieve();
			
			if(go != null)
			{
				go.transform.parent        = hasFinishAchieveParent;
				go.transform.localScale    = Vector3.one;
				// Position is set in world space after parenting, so the card lands on the spawn
				// point whatever the parent's transform is.
				go.transform.position      = spawnPoints[i].position;
				
				SetAchieveUI(go, cModel, pModel);
				
				yield return null;
			}
		}
		
		yield break;
	}
	
	/// <summary>
	/// 获取成就展示首个列表
	/// </summary>
	/// <returns>
	/// The achieve list.
	/// </returns>
	List<AchieveModel> UpdateShowAchieveList()
	{
		List<AchieveModel> showList = new List<AchieveModel>();
		List<AchieveTypeModel> AchieveTypeList = ConfigContext.GetInstance().GetAllAchieveTypeModelByType();
		
		for(int i =0; i < AchieveTypeList.Count; i++)
		{
			// Takes one achievement per type, looked up from that type's FirstAchieveId; types
			// where the lookup returns null are left out.
			AchieveModel  model = PlayerSession.getInstance().GetFirstNotGetPrizeAchieveModelByType(AchieveTypeList[i].FirstAchieveId);
		    
		    if(model != null)
		    {
		    	showList.Add(model);
		    }
		}
		
		return showList;
	}
	
	GameObject CreateAchieve()
	{
		GameObject go = Instantiate(finishAchievePrefab) as GameObject;
		return go;
	}
	
	void SetAchieveUI(GameObject go, AchieveModel cModel, AchieveModel pModel)
	{
		go.GetComponent<FinishedAchieve> ().Id 		   = pModel.Id;
		go.GetComponent<FinishedAchieve> ().IsFInish 	   = pModel.IsFinish;
		go.GetComponent<FinishedAchieve> ().setIcon (cModel.getAchieveIcon ());
		go.GetComponent<FinishedAchieve> ().setTotalLabel(cModel.getParameter()+"");
		// Progress shown is the player's stored old progress for the achievement's type, not a
		// value from this card's own record.
		int OldProgress = PlayerSession.getInstance().GetAchieveOldProgress(cModel.getAchieveType());
		go.GetComponent<FinishedAchieve> ().setProgressLabel(OldProgress + "");
	}
	
	public delegate void DoCountUpFinish(float count);
	void UILabelStartCountUp(float from, float to, float time, float delayTime, UILabel label, DoCountUpFinish doCountFinishFuc)
	{
		// The callback is stored in the shared field, not in the coroutine. It fires when the
		// first CountUp that finishes while the field is set reaches its end.
		myDoCountFinish = doCountFinishFuc;
		StartCoroutine(CountUp(from, to, time, delayTime, label));
	}
	
	void UILabelStartCountUp(float from, float to, float time, float delayTime, UILabel label)
	{
		StartCoroutine(CountUp(from, to, time, delayTime, label));
	}
	
	/// <summary>
	/// Interpolates linearly from "from" to "to" over "time" seconds and writes the floored value
	/// each frame. Counting 0 to 250 over 0.5 s shows 125 at 0.25 s, and the last line writes 250
	/// exactly.
	/// </summary>
	IEnumerator CountUp(float from, float to, float time, float delayTime, UILabel label)
	{	
		// Even with a delay of 0 the coroutine yields here once before counting.
		yield return new WaitForSeconds(delayTime);
		
		Debug.Log("to->"+to);
		
	    float nowNum = 0.0f;
	    float tp     = 0.0f;
	    
	    while(tp < time)
        {
            nowNum = Mathf.Lerp(from, to, tp / time);
            label.text = Mathf.FloorToInt(nowNum).ToString();
            tp += Time.deltaTime;
            yield return 0;
        }
        
        // The exact target is written after the loop, because the last interpolated step may fall
        // short of it.
        label.text = to.ToString();   
		if(myDoCountFinish != null)
		{
			myDoCountFinish(to);
			// Cleared after the call, so one registration fires once. A CountUp started inside the
			// callback waits on its own delay first, so it cannot reach this check before the
			// clear.
			myDoCountFinish = null;
		}
	}
}
