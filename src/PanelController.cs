/*
 * Opens and closes the menu scene's popup panels through a singleton. Each UIPanelEnum value maps
 * to a prefab; ShowPanel instantiates it once under panelParent, caches it in panelDic, and reuses
 * it later with the entry effect chosen by the shared effect field. DisplayPopup adds a one-popup
 * gate through isNowUIActive and forces RotationScale. HidePopup clears the gate and calls
 * HidePanel, which plays the exit effect. Start shows the main menu, consumes flags left by
 * gameplay and starts music; on Android, Back exits or prompts, and the session is saved on quit
 * and on focus changes.
 */
using UnityEngine;
using System.Collections.Generic;

public class PanelController : MonoBehaviour {
	/// <summary>
	/// Assigned in Awake, so getInstance returns null until this component has woken.
	/// </summary>
	private static PanelController instance = null;
	public static PanelController getInstance()
	{
		return instance;
	}
	
	public enum UIPanelEnum{
		MainMenuPanel,
		ToolsMenuPanel,
		AwardMenuPanel,
		UpgradeMenuPanel,
		NoticeMenuPanel,
		MusicMenuPanel,
		RechargeMenuPanel,
		ActivityMenuPanel,
		DutyMenuPanel,
		LuckDrawMenuPanel,
		BargainGiftMenuPanel,
        HelpAndNoticePanel,
        RankListPanel,
        PlayerInfoPanel,
		RestNickName,
		CunZhangZhuFuPanel,
		ChallengePanel
	}
	public void HideBlackBackGround(){
		blackBackGroundSprite.SetActive(false);
	}
	
	public void ShowBlackBackGround(){
		blackBackGroundSprite.SetActive(true);
	}
	/// <summary>
	/// Returns false and shows nothing while the gate is set. The flag is set before ShowPanel runs
	/// and is cleared only by HidePopup.
	/// </summary>
	public bool DisplayPopup(UIPanelEnum type)
    {   
        if (isNowUIActive)
        {   
            return false;
        }

        isNowUIActive = true;
		
		// Writes the shared field, so every later show or hide, including direct
		// ShowPanel/HidePanel calls, uses RotationScale from then on.
		effect = PanelEffectEnum.RotationScale;
        
        return ShowPanel(type);
    }
	
	/// <summary>
	/// The panel tweens in from startPosition. The position is recorded per type only when the
	/// panel is first created; reopening an existing panel with a new position leaves the record
	/// unchanged.
	/// </summary>
	public bool DisplayPopup(UIPanelEnum type,Vector3 startPosition)
    {   
        if (isNowUIActive)
        {   
            return false;
        }

        isNowUIActive = true;
		
		effect = PanelEffectEnum.RotationScale;
        
        return ShowPanel(type,startPosition);
    }
	
	/// <summary>
	/// Clears the gate without checking which popup is open, then hides the given type.
	/// </summary>
	public void  HidePopup(UIPanelEnum type)
	{
		isNowUIActive = false;  
		
		HidePanel(type);
	}
	
	/// <summary>
	/// True from a DisplayPopup that passed the gate until the next HidePopup.
	/// </summary>
	private bool isNowUIActive;
	
	public enum PanelEffectEnum
	{
		None,
		LeftFlyIn,
		RightFlyIn,
		TopFlyIn,
		BottomFlyIn,
		RotationScale,
	}
	
	/// <summary>
	/// Selects both the entry and the exit animation; the Inspector value holds until DisplayPopup
	/// overwrites it.
	/// </summary>
	public 	PanelEffectEnum effect;
	/// <summary>
	/// One instance per panel type; entries are never removed, so a panel is created once and
	/// reused afterwards.
	/// </summary>
	private Dictionary<UIPanelEnum, GameObject> panelDic;
	/// <summary>
	/// Start positions recorded only for panels first created through the positional DisplayPopup.
	/// </summary>
	private Dictionary<UIPanelEnum,Vector3> startPositionsDic;

    public Transform panelParent;
	
	public GameObject mainMenuPrefab;
	[SerializeField] private GameObject toolsMenuPrefab;
	[SerializeField] private GameObject awardMenuPrefab;
	[SerializeField] private GameObject upgradeMenuPrefab;
	[SerializeField] private GameObject noticeMenuPrefab;
	[SerializeField] private GameObject musicMenuPrefab;
	[SerializeField] private GameObject rechargeMenuPrefab;
	[SerializeField] private GameObject activityMenuPrefab;
	[SerializeField] private GameObject dutyMenuPrefab;
	[SerializeField] private GameObject luckDrawMenuPrefab;
	[SerializeField] private GameObject bargainGiftMenuPrefab;
	[SerializeField] private GameObject helpAndNoticePrefab;
	[SerializeField] private GameObject rankListPrefab;
	public GameObject blackBackGroundSprite;
	
	[SerializeField] private GameObject playerInfoPrefab;
	[SerializeField] private GameObject resetNickNamePrefab;
	[SerializeField] private GameObject cunZhangZhuFuPrefab;

	public GameObject challengePrefab;
	

	/// <summary>
	/// Distance in local units from which fly-in effects start and over which fly-out effects
	/// travel.
	/// </summary>
	private float offFly=1000f;
	
	void Awake()
	{
		instance=this;
		
		panelDic = new Dictionary<UIPanelEnum, GameObject>();
		startPositionsDic= new Dictionary<UIPanelEnum, Vector3>();
		 
		// Disables screen dimming while the app runs.
		Screen.sleepTimeout=SleepTimeout.NeverSleep;
		
		myGUIStyle=new GUIStyle();
		myGUIStyle.normal.background=null;    //这是设置背景填充的  
        myGUIStyle.normal.textColor=new Color(1.0f,0.0f,0.0f);   //这是文本颜色  
        myGUIStyle.fontSize=20;   
	}
	void Start () {
		// The main menu is shown with whatever effect the Inspector set, before any DisplayPopup
		// changes it.
		ShowPanel(UIPanelEnum.MainMenuPanel);
		if(RiskLevelController.GetInstance().isFromGameplayToMenu){
			// Each flag is cleared as it is consumed, so the challenge panel or the level popup is
			// not reopened the next time this scene starts.
			RiskLevelController.GetInstance().isFromGameplayToMenu=false;
			ShowPanel(UIPanelEnum.ChallengePanel);
			ShowBlackBackGround();
		}
		
		if(RiskLevelController.GetInstance().isNextLevel){
			
			RiskLevelController.GetInstance().isNextLevel = false;
			RiskLevelModel rlm = ConfigContext.GetInstance().GetRiskLevelModelById(RiskLevelController.GetInstance().nextRiskLevelId);
			// The same level ID is looked up in both config and the player session, and both
			// records go to the map popup; the ID is then reset to 0.
			RiskLevelModel prlm=PlayerSession.getInstance().GetRiskLevelModelById(RiskLevelController.GetInstance().nextRiskLevelId);
			RiskLevelMap.GetInstance().OpenRiskLevelPopByDelete(rlm,prlm);
			RiskLevelController.GetInstance().nextRiskLevelId =0;
			
		}
		playBGM();
		
	}
	
	private void playBGM()
	{
		// The loading music is played if the start-game popup had been clicked; otherwise the home
		// music is played.
		if(PlayerSession.getInstance().IsStartGameClickPop)
		{
			MusicManager.GetInstance().ChangeBGMusic(BGMType.LoadingBGM);
			
		}
		else
		{
			MusicManager.GetInstance().ChangeBGMusic(BGMType.HomeBGM);
		}
	}
	
	/// <summary>
	/// Returns false if the type was never shown. When no start position is recorded, the plain
	/// exit effect runs and deactivates the panel. When a position is recorded, it tweens back to
	/// that position and the panel stays active.
	/// </summary>
	public bool HidePanel(UIPanelEnum type)
	{
		GameObject go = GetGameObject(type);
		
		Vector3 startPosition=GetGameObjectPoistion(type);

		if (go != null)
		{
			// This vector matches the value GetGameObjectPoistion returns when no position is
			// recorded.
			if(startPosition!= new Vector3(0.0f,0.0f,-2000.00f))
			{
				DespearEffect(go,startPosition);
			}else{
				DespearEffect(go);
			}
			
			
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// An existing panel is deactivated so that ShowEffect can restart its entry animation and
	/// reactivate it. Otherwise a new instance is created, parented and cached. Returns false only
	/// when CreateGameObject gives null.
	/// </summary>
	public bool ShowPanel(UIPanelEnum type)
    {
        GameObject go = GetGameObject(type);

        if (go != null)
        {
            go.SetActive(false);

            ShowEffect(go);

            return true;
        }

        GameObject newPanel = CreateGameObject(type);
        if (newPanel != null)
        {
            newPanel.SetActive(false);
			
            // Changing the parent keeps the world position, so the prefab's local offset is read
            // first and written back under panelParent.
            Vector3 pos = newPanel.transform.localPosition;
            newPanel.transform.parent = panelParent;
            newPanel.transform.localPosition = pos;
            newPanel.transform.localScale = Vector3.one;

            ShowEffect(newPanel);
            panelDic[type] = newPanel;

            return true;
        }
        return false;
    }
	
	/// <summary>
	/// Same flow as the public overload, but it tweens from startPosition and records it for newly
	/// created panels.
	/// </summary>
	private bool ShowPanel(UIPanelEnum type,Vector3 startPosition)
    {
        GameObject go = GetGameObject(type);

        if (go != null)
        {
            go.SetActive(false);

            ShowEffect(go,startPosition);

            return true;
        }

        GameObject newPanel = CreateGameObject(type);
        if (newPanel != null)
        {
            newPanel.SetActive(false);
			
            Vector3 pos = newPanel.transform.localPosition;
            newPanel.transform.parent = panelParent;
            newPanel.transform.localPosition = pos;
            newPanel.transform.localScale = Vector3.one;
            ShowEffect(newPanel,startPosition);
            panelDic[type] = newPanel;
			startPositionsDic[type]=startPosition;
            return true;
        }
        return false;
    }

    /// <summary>
    /// A linear scan with the same result as a dictionary lookup; returns null for a type not yet
    /// shown.
    /// </summary>
    private GameObject GetGameObject(UIPanelEnum type)
    {
        foreach (KeyValuePair<UIPanelEnum, GameObject> item in panelDic)
        {
            if (item.Key.Equals(type))
            {
                return item.Value;
            }
        }
        return null;
    }
	
	private Vector3 GetGameObjectPoistion(UIPanelEnum type)
    {
        foreach (KeyValuePair<UIPanelEnum, Vector3> item in startPositionsDic)
        {
            if (item.Key.Equals(type))
            {
                return item.Value;
            }
        }
        // This value means that no position is recorded. A real start position exactly equal to it
        // would also be treated as unrecorded.
        return new Vector3(0.0f,0.0f,-2000.00f);
    }

    /// <summary>
    /// One case per enum value; a value with no case gives null, and ShowPanel then returns false.
    /// </summary>
    private GameObject CreateGameObject(UIPanelEnum type)
    {
        GameObject panel = null;
        switch (type)
        {
            case UIPanelEnum.MainMenuPanel:
                panel = Instantiate(mainMenuPrefab) as GameObject;
                break;  
			case UIPanelEnum.ToolsMenuPanel:
                panel = Instantiate(toolsMenuPrefab) as GameObject;
                break;  
			case UIPanelEnum.AwardMenuPanel:
                panel = Instantiate(awardMenuPrefab) as GameObject;
                break;  
			case UIPanelEnum.UpgradeMenuPanel:
                panel = Instantiate(upgradeMenuPrefab) as GameObject;
                break;
			
			case UIPanelEnum.NoticeMenuPanel:
                panel = Instantiate(noticeMenuPrefab) as GameObject;
                break;  
			case UIPanelEnum.MusicMenuPanel:
                panel = Instantiate(musicMenuPrefab) as GameObject;
                break;
				case UIPanelEnum.RechargeMenuPanel:
                panel = Instantiate(rechargeMenuPrefab) as GameObject;
                break;
				
				case UIPanelEnum.ActivityMenuPanel:
                panel = Instantiate(activityMenuPrefab) as GameObject;
                break;
				case UIPanelEnum.DutyMenuPanel:
                panel = Instantiate(dutyMenuPrefab) as GameObject;
                break;
				
				case UIPanelEnum.LuckDrawMenuPanel:
                panel = Instantiate(luckDrawMenuPrefab) as GameObject;
                break;
				
				case UIPanelEnum.BargainGiftMenuPanel:
				panel = Instantiate(bargainGiftMenuPrefab) as GameObject;
				break;
					
				case UIPanelEnum.HelpAndNoticePanel:
				panel = Instantiate(helpAndNoticePrefab) as GameObject;
				break;
				
			case UIPanelEnum.RankListPanel:
                panel = Instantiate(rankListPrefab) as GameObject;
                break;
				
			case UIPanelEnum.PlayerInfoPanel:
				panel=Instantiate(playerInfoPrefab) as GameObject;
				break;
			case UIPanelEnum.RestNickName:
				panel=Instantiate(resetNickNamePrefab) as GameObject;
				break;
			case UIPanelEnum.CunZhangZhuFuPanel:
				panel=Instantiate(cunZhangZhuFuPrefab) as GameObject;
				break;
			
			case UIPanelEnum.ChallengePanel:
				panel=Instantiate(challengePrefab) as GameObject;
				break;
            default:
                
				break;
        }
        return panel;
    }


    /// <summary>
    /// Fly-ins move the panel offFly away from its current local position and ease it back over 1
    /// s; BottomFlyIn at y = 0 starts at y = -1000 and returns to 0. RotationScale jumps to (-250,
    /// -250, 0), then tweens its position to Vector3.one and its scale from 0 to 1 over 0.25 s.
    /// </summary>
    private void ShowEffect(GameObject go)
	{
		if(go==null){
			return ;
		}
		
		
		Vector3 pos=go.transform.localPosition;
    switch (effect)
    {
			case PanelEffectEnum.None:
				break;
			case PanelEffectEnum.BottomFlyIn:
				
				go.transform.localPosition=new Vector3(pos.x,pos.y-offFly,pos.z);
				iTween.MoveTo(go,iTween.Hash("y",pos.y,"islocal",true,"time",1.0f,"easetype",iTween.EaseType.easeInOutBack));
				break;
			case PanelEffectEnum.LeftFlyIn:
				
				go.transform.localPosition=new Vector3(pos.x-offFly,pos.y,pos.z);
				iTween.MoveTo(go,iTween.Hash("x",pos.x,"islocal",true,"time",1.0f,"easetype",iTween.EaseType.easeInOutBack));
				break;
			case PanelEffectEnum.RightFlyIn:
				
				go.transform.localPosition=new Vector3(pos.x+offFly,pos.y,pos.z);
				iTween.MoveTo(go,iTween.Hash("x",pos.x,"islocal",true,"time",1.0f,"easetype",iTween.EaseType.easeInOutBack));
				break;
			case PanelEffectEnum.TopFlyIn:
				
				go.transform.localPosition=new Vector3(pos.x,pos.y+offFly,pos.z);
				iTween.MoveTo(go,iTween.Hash("y",pos.y,"islocal",true,"time",1.0f,"easetype",iTween.EaseType.easeInOutBack));
				break;
			case PanelEffectEnum.RotationScale:
				
				// 从远处飞过来的
				go.transform.localPosition=new Vector3(-250.0f,-250.0f,0.0f);
				TweenPosition.Begin(go,0.25f,Vector3.one);
				
				go.transform.localScale=new Vector3(0.0f,0.0f,0.0f);
				TweenScale.Begin(go,0.25f,Vector3.one);
				
				break;
			default:
				break;
			
		  }
		// Activation comes last, after the start pose and tweens are set, in every branch.
		go.SetActive(true);
		}
	
		
	/// <summary>
	/// Only RotationScale uses startPosition; with any other effect the panel simply appears at its
	/// current position.
	/// </summary>
	private void ShowEffect(GameObject go,Vector3 startPosition){
		
		if(go==null){
			return ;
		}
		switch (effect)
	    {
			
			
			case PanelEffectEnum.RotationScale:
				
				// 从远处飞过来的
				go.transform.localPosition=startPosition;
				TweenPosition.Begin(go,0.25f,Vector3.one);
				
				go.transform.localScale=new Vector3(0.0f,0.0f,0.0f);
				TweenScale.Begin(go,0.25f,Vector3.one);
				
				break;
				
			default:
				break;
			
		  }
		go.SetActive(true);
	}
	
	/// <summary>
	/// Fly-outs move offFly further in the opposite direction over 1 s and name DestroyPanel as the
	/// iTween completion callback on this object. RotationScale tweens back to (-250, -250, 0) and
	/// to scale 0. In every case the panel is deactivated right after its tween starts.
	/// </summary>
	private void DespearEffect(GameObject go)
	{
		if(go==null)
		{
			return ;
		}
		Vector3 pos=go.transform.localPosition;
		
		switch (effect)
  		{
			case PanelEffectEnum.None:
				break;
			
			case PanelEffectEnum.BottomFlyIn:
				
				iTween.MoveTo(go,iTween.Hash("y",pos.y+offFly,"islocal",true,"time",1.0f,"easetype",iTween.EaseType.linear,"oncomplete","DestroyPanel","oncompletetarget",this.gameObject,"oncompleteparams",go));
				break;
			case PanelEffectEnum.LeftFlyIn:
				
				iTween.MoveTo(go,iTween.Hash("x",pos.x+offFly,"islocal",true,"time",1.0f,"easetype",iTween.EaseType.linear,"oncomplete","DestroyPanel","oncompletetarget",this.gameObject,"oncompleteparams",go));
				break;
			case PanelEffectEnum.RightFlyIn:
				
				iTween.MoveTo(go,iTween.Hash("x",pos.x-offFly,"islocal",true,"time",1.0f,"easetype",iTween.EaseType.linear,"oncomplete","DestroyPanel","oncompletetarget",this.gameObject,"oncompleteparams",go));
				break;
			case PanelEffectEnum.TopFlyIn:
			
				iTween.MoveTo(go,iTween.Hash("y",pos.y-offFly,"islocal",true,"time",1.0f,"easetype",iTween.EaseType.linear,"oncomplete","DestroyPanel","oncompletetarget",this.gameObject,"oncompleteparams",go));
				break;
				
			case PanelEffectEnum.RotationScale:
				
				TweenPosition.Begin(go,0.25f,new Vector3(-250.0f,-250.0f,0.0f));
				TweenScale.Begin(go,0.25f,Vector3.zero);
				break;
			default:
				break;
			
  		}
		go.SetActive(false);
	}
	/// <summary>
	/// Tweens only for RotationScale and does not deactivate, so the panel stays active at scale
	/// zero.
	/// </summary>
	private void DespearEffect(GameObject go,Vector3 startPosition){
		
		if(go==null){
			return ;
		}
		
		switch (effect)
	    {

			case PanelEffectEnum.RotationScale:
				
				TweenPosition.Begin(go,0.25f,startPosition);
				TweenScale.Begin(go,0.25f,Vector3.zero);
				break;
			default:
				break;
			
		  }
		
		}
	
  	private void UpdatePanel(GameObject go)
  	{
  		if(go==null){
			return ;
		}
    	UIPanel up=go.GetComponent<UIPanel>();
		if(up!=null){
		}
   	}
	
	/// <summary>
	/// The completion target of the fly-out tweens; it only deactivates the panel, which stays
	/// cached in panelDic.
	/// </summary>
	private void DestroyPanel(GameObject go){
		go.SetActive(false);
	}
	

	
    GUIStyle myGUIStyle;   
  	// Update is called once per frame
	void Update () {
		
		// android平台的back功能实现
		if(Application.platform==RuntimePlatform.Android){
		// On Android, if the start-game popup was clicked, Back saves the session and exits
		// through the SDK. Otherwise it shows the ClickStartGame popup and saves, but only once
		// the lucky-draw guide flag is nonzero; while the flag is 0, Back does nothing.
		if(Input.GetKeyDown(KeyCode.Escape)){
			
			//玩家点击开始按钮后返回
			if(PlayerSession.getInstance().IsStartGameClickPop)
			{
				//直接退出吧
				PlayerSession.getInstance().SaveSession();
				
				AndroidSDKManager.GetInstance().SMSExit();
			}else{
				if(PlayerSession.getInstance().PlayerInfo.IsFinishLuckDrawGuide!=0){
				PopViewCloseControl.GetInstance().ShowPop(MenuPopEnum.ClickStartGame);
				PlayerSession.getInstance().SaveSession();
				}
			}

		}
		
		}
	}

	
	private void KeyboardSupport(){
		
		
		// The C key calls PlayerSession.ResetFirstFive.
		if(Input.GetKeyDown(KeyCode.C)){
			PlayerSession.getInstance().ResetFirstFive();
		}
	}
	
	/// <summary>
	/// The session is saved on quit only on Android.
	/// </summary>
	void OnApplicationQuit()
	{
		// 将session保存到本地
		if(Application.platform==RuntimePlatform.Android)
		{
				
			PlayerSession.getInstance().SaveSession();
	
		}
	}
	
	/// <summary>
	/// Runs on both focus gain and focus loss. FullScreen is requested on every platform, but the
	/// session is saved only on Android.
	/// </summary>
	void  OnApplicationFocus (bool focusStatus)
	{
		AndroidSDKManager.GetInstance().FullScreen();
		if(Application.platform==RuntimePlatform.Android)
		{
				
			PlayerSession.getInstance().SaveSession();
	
		}
	}
}
