/*
 * Manages the in-game UI panels: each panel kind is instantiated from its prefab on first request,
 * parented under panelParent, cached in panelDic and reused by later show calls. Showing and
 * hiding pass through an enter or exit animation picked by the effect field, and popups switch
 * that field to RotationScale and may toggle a dark backdrop. Other code reaches the controller
 * through the static instance set in Awake. Most public methods forward to the GamePlayPanel
 * component cached in Start, so they must not be called before Start has run.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class GamePlayPanelController : MonoBehaviour {
	public enum PanelEffectEnum{
		None,
		LeftFlyIn,
		RightFlyIn,
		TopFlyIn,
		BottomFlyIn,
		RotationScale,
	}
	public enum GamePlayUIPanelEnum{
		GamePlayPanel,
		PausePanel,
		GameOverPanel,
		RelivePanel,
		ActivityFalurePanel,
		ActivitySuccessPanel,
		UpgradePanel,
		RankListPanel,
		ItemBuyPanel//购买面板
	}
	/// <summary>
	/// Read by both ShowEffect and DespearEffect. DisplayPopup overwrites it with RotationScale and
	/// nothing in this class sets it back, so every show and hide after the first popup uses the
	/// scale animation.
	/// </summary>
	public PanelEffectEnum effect;
	
	/// <summary>
	/// Holds one GameObject per panel kind. Entries are added by ShowPanel and never removed here,
	/// so a hidden panel is reactivated later instead of being created again.
	/// </summary>
	private Dictionary<GamePlayUIPanelEnum,GameObject> panelDic;
	
	public Transform panelParent;
	
	public GameObject gamePlayPrefab;
	public GameObject pausePanelPrefab;
	public GameObject gameOverPanelPrefab;
	public GameObject relivePanelPrefab;
	public GameObject blackBackGroundSprite;
	public GameObject activityFalurePrefab;
	public GameObject activitySuccessPrefab;
	public GameObject upgradePanelPrefab;
	public GameObject rankListPanelPrefab;
	public GameObject buyItemPanelPrefab;

	private GamePlayPanel gamePlayPanel;
	
	private int magentTime;
	
	/// <summary>
	/// Assigned in Awake, so getInstance returns null before that, and a second controller's Awake
	/// replaces it.
	/// </summary>
	private static GamePlayPanelController instance = null;
	public static GamePlayPanelController getInstance(){
		return instance;
	}

	/// <summary>
	/// Local-space distance a panel starts from, or moves toward, in the fly animations.
	/// </summary>
	private float offFly = 1000f;//移出的距离
	
	private void Awake(){
		instance = this;
		panelDic = new Dictionary<GamePlayUIPanelEnum, GameObject>();
	}
	void Start () {
		// Shows the gameplay panel once so it is instantiated and its GamePlayPanel component can
		// be cached, then hides it right away.
		ShowPanel(GamePlayUIPanelEnum.GamePlayPanel);
		gamePlayPanel = GetGameObject(GamePlayUIPanelEnum.GamePlayPanel).GetComponent<GamePlayPanel>();
		HidePanel(GamePlayUIPanelEnum.GamePlayPanel);
		PlayerSession.getInstance().IsShowUIPanel = false;
	}
	/// <summary>
	/// 从游戏中隐藏UI界面
	/// </summary>
	/// <param name="type">Type.</param>
	private bool HidePanel(GamePlayUIPanelEnum type){
		
		// Returns false when this kind was never created. Otherwise the panel is deactivated but
		// stays in panelDic.
		GameObject go = GetGameObject(type);
		if(go != null){
			DespearEffect(go);
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// 在界面中创建并显示一个UI界面
	/// </summary>
	/// <param name="type">Type.</param>
	public bool ShowPanel(GamePlayUIPanelEnum type){
		GameObject go = GetGameObject(type);
		if(go != null){
			ShowEffect(go);
			return true;
		}
		// First request for this kind: the panel is built from its prefab.
		GameObject goCreate = CreateGameObject(type);
		if(goCreate != null){
			// The panel is kept inactive while it is positioned, so ShowEffect's SetActive(true)
			// is its first visible frame.
			goCreate.SetActive(false);
			// Assigning transform.parent keeps the world position, so the prefab's local position
			// is saved here and restored after reparenting.
			Vector3 pos = goCreate.transform.localPosition;
			
			goCreate.transform.parent = panelParent;
			
			goCreate.transform.localPosition = pos;
			
			// Reparenting keeps the world scale, which can change the local scale, so it is reset
			// to one.
			goCreate.transform.localScale = Vector3.one;
			
			ShowEffect(goCreate);
			panelDic[type] = goCreate;
			return true;
		}
		return false;
	}

	//显示黑色背景
	public void ShowBlackBackGround()
	{
		blackBackGroundSprite.SetActive(true);
	}

	//关闭黑色背景
	public void HideBlackBackGround()
	{
		blackBackGroundSprite.SetActive(false);
	}

	/// <summary>
	/// 获取窗体类型对象
	/// </summary>
	public GameObject GetGameObject(GamePlayUIPanelEnum type){
		
		// Returns null for a kind that was never shown, and ShowPanel uses that null to decide
		// whether to create the panel.
		foreach(KeyValuePair<GamePlayUIPanelEnum,GameObject> pair in panelDic){
			
			if(pair.Key.Equals(type)){
				return pair.Value;
			}
		}
		return null;
	}

	/// <summary>
	/// 创建物体
	/// </summary>
	/// <returns>The GameObject.</returns>
	/// <param name="type">Type.</param>
	private GameObject CreateGameObject(GamePlayUIPanelEnum type){
		
		GameObject go = null;
		// Maps each enum value to its prefab field. A new enum member needs a case here; otherwise
		// go stays null and ShowPanel returns false.
		switch(type){
		case GamePlayUIPanelEnum.GamePlayPanel:
			go = Instantiate(gamePlayPrefab) as GameObject;
			break;
		case GamePlayUIPanelEnum.PausePanel:
			go = Instantiate(pausePanelPrefab) as GameObject;
			break;
		case GamePlayUIPanelEnum.RelivePanel:
			go = Instantiate(relivePanelPrefab) as GameObject;
			break;
		case GamePlayUIPanelEnum.GameOverPanel:
			go=Instantiate(gameOverPanelPrefab) as GameObject;
			break;
		case GamePlayUIPanelEnum.ActivityFalurePanel:
			go=Instantiate(activityFalurePrefab) as GameObject;
			break;
		case GamePlayUIPanelEnum.ActivitySuccessPanel:
			go=Instantiate(activitySuccessPrefab) as GameObject;
			break;
		case GamePlayUIPanelEnum.UpgradePanel:
			go=Instantiate(upgradePanelPrefab) as GameObject;
			break;
		case GamePlayUIPanelEnum.RankListPanel:
			go=Instantiate(rankListPanelPrefab) as GameObject;
			break;
		case GamePlayUIPanelEnum.ItemBuyPanel:
			go = Instantiate(buyItemPanelPrefab) as GameObject;
			break;
		}
		return go;
	}
	/// <summary>
	/// 显示动态效果
	/// </summary>
	/// <param name="go">Go.</param>
	private void ShowEffect(GameObject go){
		if(go == null){
			return;
		}
		// pos is the resting position. The fly effects move the panel offFly away from it and
		// tween it back over one second. For example, LeftFlyIn with pos.x = 0 starts at x = -1000
		// and eases to 0.
		Vector3 pos = go.transform.localPosition;
		switch(effect){
		case PanelEffectEnum.None:
			break;
		case PanelEffectEnum.BottomFlyIn:
			go.transform.localPosition = new Vector3(pos.x,pos.y - offFly,pos.z);
			iTween.MoveTo(go,iTween.Hash("y",pos.y,"islocal",true,"time",1f,"easetype",iTween.EaseType.easeInOutBack));
			break;
		case PanelEffectEnum.LeftFlyIn:
			go.transform.localPosition = new Vector3(pos.x - offFly,pos.y,pos.z);
			iTween.MoveTo(go,iTween.Hash("x",pos.x,"islocal",true,"time",1f,"easetype",iTween.EaseType.easeInOutBack));
			break;
		case PanelEffectEnum.RightFlyIn:
			go.transform.localPosition = new Vector3(pos.x + offFly,pos.y,pos.z);
			iTween.MoveTo(go,iTween.Hash("x",pos.x,"islocal",true,"time",1f,"easetype",iTween.EaseType.easeInOutBack));
			break;
		case PanelEffectEnum.TopFlyIn:
			go.transform.localPosition = new Vector3(pos.x,pos.y + offFly,pos.z);
			iTween.MoveTo(go,iTween.Hash("y",pos.y,"islocal",true,"time",1f,"easetype",iTween.EaseType.easeInOutBack));
			break;
		case PanelEffectEnum.RotationScale:
			// The panel starts at zero scale and grows to full size in 0.25 seconds.
			go.transform.localScale = Vector3.zero;
			TweenScale.Begin(go,0.25f,Vector3.one);
			break;

		}
		// Activation comes after the start position or scale is set, so the panel never appears at
		// its resting place before the tween.
		go.SetActive(true);
	}
	/// <summary>
	/// 隐藏动态效果
	/// </summary>
	/// <param name="go">Go.</param>
	private void DespearEffect(GameObject go){
		if(go == null){
			return;
		}
		// Each exit tween targets pos offset by offFly and names DestroyPanel on this object as
		// its completion callback.
		Vector3 pos = go.transform.localPosition;
		switch(effect){
		case PanelEffectEnum.None:
			break;
		case PanelEffectEnum.BottomFlyIn:
			iTween.MoveTo(go,iTween.Hash("y",pos.y + offFly,"islocal",true,"time",1f,"easetype",iTween.EaseType.linear,
				                            "oncomplete","DestroyPanel","oncompletetarget",gameObject,"oncompleteparams",go));
			break;
		case PanelEffectEnum.LeftFlyIn:
			iTween.MoveTo(go,iTween.Hash("x",pos.x + offFly,"islocal",true,"time",1f,"easetype",iTween.EaseType.linear,
				                             "oncomplete","DestroyPanel","oncompletetarget",gameObject,"oncompleteparams",go));
			break;
		case PanelEffectEnum.RightFlyIn:
			iTween.MoveTo(go,iTween.Hash("x",pos.x - offFly,"islocal",true,"time",1f,"easetype",iTween.EaseType.linear,
				                             "oncomplete","DestroyPanel","oncompletetarget",gameObject,"oncompleteparams",go));
			break;
		case PanelEffectEnum.TopFlyIn:
			iTween.MoveTo(go,iTween.Hash("y",pos.y - offFly,"islocal",true,"time",1f,"easetype",iTween.EaseType.linear,
				                             "oncomplete","DestroyPanel","oncompletetarget",gameObject,"oncompleteparams",go));
			break;
		case PanelEffectEnum.RotationScale:
			TweenScale.Begin(go,0.25f,Vector3.zero);
			break;
		}
		// These two lines run in the same call that starts the tweens, so the panel is hidden
		// immediately.
		iTween.Stop(go);
		go.SetActive(false);

	}
	/// <summary>
	/// 更新UI界面层次
	/// </summary>
	/// <param name="go">Go.</param>
	private void UpdatePanel(GameObject go){
		if(go == null){
			return;
		}
		UIPanel panel = go.GetComponent<UIPanel>();
		if(panel != null){
			
		}
		
	}

	/// <summary>
	/// 隐藏或者显示面板
	/// </summary>
	/// <param name="type">Type.</param>
	public bool DisplayPopup(GamePlayUIPanelEnum type){
		// Forces the scale animation and shows the backdrop, then returns ShowPanel's result.
		effect = PanelEffectEnum.RotationScale;
		ShowBlackBackGround();
		return ShowPanel(type);
	}

	/// <summary>
	/// Same as the overload above, but lets the caller skip the backdrop. ShowRelivePanel passes
	/// false.
	/// </summary>
	public bool DisplayPopup(GamePlayUIPanelEnum type,bool isShowBlackPanel){
		effect = PanelEffectEnum.RotationScale;
		if(isShowBlackPanel)
		{
			ShowBlackBackGround();
		}
		return ShowPanel(type);
	}

	public void HidePopup(GamePlayUIPanelEnum type)
	{
		// The backdrop is hidden even when the popup was shown without it or was never created.
		HideBlackBackGround();
		HidePanel(type);
	}

	public void SetMyActive(bool active)
	{
		gameObject.SetActive(active);
	}

	/// <summary>
	/// 更新护盾时间
	/// </summary>
	public void ShowCoolDown(float time)
	{
	}
	/// <summary>
	/// Runs for about time + 1 seconds. The label shows (int)time first, so 5.7 shows 5. After that
	/// it updates each time more than a second has accumulated, using the rounded remaining time.
	/// With time = 5, the label reads 5, 4, 3, 2, 1, 0 about a second apart.
	/// </summary>
	private IEnumerator MagentCountDown(float time)
	{
		float counter  = 0f;
		float next = time + 1;
		float passedTime = 0f;
		
		gamePlayPanel.UpdateCoolDownLabel((int)time);
		
		while(passedTime < next)
		{
			counter += Time.deltaTime;
			passedTime += Time.deltaTime;
			
			if (counter > 1)
			{
				// Resetting to zero drops the overshoot past one second, so updates drift slightly
				// later than whole seconds.
				counter = 0f;
				magentTime = Mathf.RoundToInt(time - passedTime);
				gamePlayPanel.UpdateCoolDownLabel((int)magentTime);
			}
			
			yield return null;
		}
	}
	/// <summary>
	/// 显示复活界面
	/// </summary>
	public void ShowRelivePanel()
	{
		DisplayPopup(GamePlayUIPanelEnum.RelivePanel,false);
	}
	/// <summary>
	/// 更新血槽
	/// </summary>
	public void UpdateHP()
	{
		gamePlayPanel.UpdateHP();
	}
	/// <summary>
	/// 更新UI金币、飞镖数量
	/// </summary>
	public void UpdateInfo()
	{
		gamePlayPanel.UpdateInfo();
	}
	/// <summary>
	/// 活动完成时刷新UI
	/// </summary>
	public void OnActivityFinish(bool flag){
		gamePlayPanel.OnActivityFinished(flag);
	}
	/// <summary>
	/// 活动超时
	/// </summary>
	public void OnActivityDie()
	{
		gamePlayPanel.OnActivityDie();
	}
	/// <summary>
	/// 当货币少的时候，这个提示按钮可以点击。
	/// </summary>
	/// <param name="text"></param>
	public void UpdateTipsBackGroudLabel(string text)
	{
		gamePlayPanel.UpdateTipsBackGroudLabel(text);
	}
	/// <summary>
	/// 显示金币得分
	/// </summary>
	/// <param name="score">Score.</param>
	public void ShowGoldScore(int score)
	{
		gamePlayPanel.ShowBigGoldScore(score);
	}
	/// <summary>
	/// 显示bossComing
	/// </summary>
	public void ShowBossComing()
	{
		gamePlayPanel.ShowBossComing();
	}

	/// <summary>
	/// 显示每日可以免费复活一次
	/// </summary>
	public void ShowEveryDayFreeRelieve()
	{
		gamePlayPanel.ShowFirstRelieveFreeEveryDay();
	}

	/// <summary>
	/// 显示只出现一次的免费复活
	/// </summary>
	public void ShowEveryTimeFreeRelieve()
	{
		gamePlayPanel.ShowFirstRelieveFreeEveryTime();
	}

	/// <summary>
	/// 其中 LYY是特殊处理
	/// 显示主角关键字句
	/// </summary>
	private bool isFirstLYY = true;
	/// <summary>
	/// When the selected hero is LYY, the first call is swallowed and the flag is cleared. Later
	/// LYY calls fall through to the risk level check. Dialogue is shown only when NowRiskLevelId
	/// is 0.
	/// </summary>
	public void ShowDialogueText(int id)
	{
		//这里增加条件判断是因为 LYY是不参与剧情的。
		if(PlayerSession.getInstance().selectHeroId == HeroBasicId.LYY && isFirstLYY)
		{
			isFirstLYY = false;
		}
		else if(RiskLevelController.GetInstance().NowRiskLevelId == 0)
		{
			gamePlayPanel.ShowDialogueText(id);
		}
	}

	/// <summary>
	/// 新手引导箭头
	/// </summary>
	/// <param name="dirction"></param>
	public void ShowGuide(ArrowDirection dirction)
	{
		gamePlayPanel.ShowGuide(dirction);
	}

	public void CloseGuide(ArrowDirection dirction)
	{
		gamePlayPanel.CloseGuide(dirction);
	}

	/// <summary>
	/// 退出登录
	/// </summary>
	public void LogOut()
	{
		// The coroutine is started by name, so the string must match StartLogOut exactly. Each
		// accepted call starts its own coroutine, and each one calls Logout.
		if(PlayerSession.getInstance().isCanLogOut){
			StartCoroutine("StartLogOut");
		}
	}
	private IEnumerator StartLogOut()
	{
		// Polls once per frame until the login proxy is no longer busy, then logs out against the
		// HTTP server URL.
		while(LoadingController.Instance.loginProxy.GetIsBusy())
		{
			yield return null;
		}
		Debug.Log("logout........");
		LoadingController.Instance.loginProxy.Logout(NetworkUtil.HTTP_SERVER_URL);
		yield return null;
	}

	public void FlashEffect(bool flag)
	{
		gamePlayPanel.FlashEffect(flag);
	}
	/// <summary>
	/// 闪烁效果
	/// </summary>
	/// <param name="flag">If set to <c>true</c> flag.</param>
	public void FlashEffect(bool flag,float time)
	{
		gamePlayPanel.FlashEffect(flag,time);
	}

	/// <summary>
	/// 显示至尊礼包图标
	/// </summary>
	public void ShowZhiZunLiBao()
	{
	}

	/// <summary>
	/// 更新道具数量
	/// </summary>
	public void UpdateItemCountInGamePlayPanel()
	{
		gamePlayPanel.ShowItemsCount();
	}
	/// <summary>
	/// 打开游戏界面
	/// </summary>
	public void ShowGamePlayPanel()
	{
		// Reactivates the panel's controls and reopens hero actions through the session's
		// heroMoveController.
		gamePlayPanel.SetActiveControl();
		PlayerSession.getInstance().heroMoveController.OpenHeroAction();
	}

	/// <summary>
	/// 播放得到道具的动画
	/// </summary>
	public void ShowGetCollectionAnimation(FlyItemTypeEnum type)
	{
		gamePlayPanel.GamePlayPanelPlayGetCollectionAnimation(type);
	}
	
	/// <summary>
	/// 显示面板Blood（boss时显示）
	/// </summary>
	public void ShowBossHpOrNot(bool isShow)
	{
		gamePlayPanel.ShowOrHideBossHp(isShow);
	}
	/// <summary>
	/// 打中boss后更改HP（boss时显示）
	/// </summary>
	public void ChangeBossNowHp()
	{
		gamePlayPanel.ChangeBossHp();
	}
	/// <summary>
	/// 开启boss倒计时
	/// </summary>
	public void StartCountDown()
	{
		gamePlayPanel.StartCountDown();
	}
	
}
