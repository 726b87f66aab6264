/*
 * Drives the hero wardrobe panel. On enable it fills the clothes slots for the session's selected
 * hero and shows a 3D model of the chosen outfit. It keeps the description, unlock-condition and
 * name labels and the select/unlock buttons in step with currentClothesId. ClothesUI slots call
 * back into the shared instance to preview a model, to change which slot is Selected, and to read
 * currentSelectClothesId while they initialise, so UpdateClothesIcon must set that field before it
 * initialises the slots. The select button saves the Selected slot's clothes to the session and to
 * local prefs and applies them to the hero, while the unlock button routes to gift popups or to
 * BuyAndRechargeUtil.
 */
using System.Collections.Generic;
using UnityEngine;


public class ChangeClothesController : MonoBehaviour
{
	/// <summary>
	/// Set in Awake; the last instance to wake is the one that ClothesUI and other callers reach
	/// through getInstance.
	/// </summary>
	private static ChangeClothesController instance;
	//当前选择的衣服ID
	public int currentSelectClothesId =0;
	public List<GameObject> clothesList =  new List<GameObject>();
	public Transform parent;
	public Transform heromodel;
	public GameObject selectButton;
	public GameObject unclockButton;
	public GameObject selectHeroPreButton;
	public GameObject selectHeroNextButton;
	/// <summary>
	/// Cache of instantiated outfit models, each tagged with its clothes id in HeroInfo.id; a model
	/// is hidden rather than destroyed when another outfit is shown.
	/// </summary>
	private List<GameObject> heroModelList = new List<GameObject>();
	
	private int selectedClothesId = 0;
	public int currentClothesId = 0;
	/// <summary>
	/// Gates hero switching: the previous/next handlers act only while this is false, and they set
	/// it to true after switching.
	/// </summary>
	[HideInInspector]
	public bool isChangeActive = false ;
	
	public UILabel unclockCondictionLabel;
	
	/// <summary>
	/// Clothes id of the model last shown, starting at 0; UpdateHeroModel skips rebuilding when it
	/// is asked for the same id again.
	/// </summary>
	private int preClothesId = 0;
	
	//此英雄的皮革模型
	private HeroModel pHeroModel;
	//所有皮革模型
	private HeroModel cHeroModel;	
	public UILabel heroNameLabel;
	public UILabel ClothesDesLabel;
	public GameObject clothesButton;
	
	//临时保存
	List<GameObject> clothesTempList = new List<GameObject>() ;
	
	public static ChangeClothesController getInstance()
	{
		return instance;
	}
	
	private void Awake()
	{
		instance = this;
		
	}
	
	/// <summary>
	/// Handlers are added here and removed in OnDisable in matching pairs, so reopening the panel
	/// does not stack duplicate click handlers; the slots are rebuilt on every open.
	/// </summary>
	void OnEnable()
	{
		UIEventListener.Get(selectButton).onClick += SelectButtonHandler;
	    UIEventListener.Get(unclockButton).onClick += UnClockButtonHandler;
		UIEventListener.Get(selectHeroPreButton).onClick += SelectHeroPreButtonHandler;
		UIEventListener.Get(selectHeroNextButton).onClick += SelectHeroNextButtonHandler;
		UIEventListener.Get(clothesButton).onClick += ClothesButtonHandler;
		
		UpdateClothesIcon(PlayerSession.getInstance().selectHeroId);
	}

	void OnDisable()
	{
		UIEventListener.Get(selectButton).onClick -= SelectButtonHandler;
		UIEventListener.Get(unclockButton).onClick -= UnClockButtonHandler;
		UIEventListener.Get(selectHeroPreButton).onClick -= SelectHeroPreButtonHandler;
		UIEventListener.Get(selectHeroNextButton).onClick -= SelectHeroNextButtonHandler;
		UIEventListener.Get(clothesButton).onClick -= ClothesButtonHandler;
	}
	
	

	
	/// <summary>
	/// Switches the session's hero through MainMenuPanel first, then rebuilds the slots from the
	/// selectHeroId that this call leaves behind.
	/// </summary>
	private void SelectHeroPreButtonHandler(GameObject go)
	{
		MusicManager.GetInstance().PlayUIAudio(14024);
		if(isChangeActive == false)
		{
			MainMenuPanel.main.SelectHeroPreviousButtonHandler(go);
			UpdateClothesIcon(PlayerSession.getInstance().selectHeroId);
			isChangeActive = true;
		}
	}
	
	private void SelectHeroNextButtonHandler(GameObject go)
	{
		MusicManager.GetInstance().PlayUIAudio(14024);
		if(isChangeActive ==false)
		{
			MainMenuPanel.main.SelectHeroNextButtonHandler(go);
			UpdateClothesIcon(PlayerSession.getInstance().selectHeroId);
			isChangeActive = true;
		}
	}
	
	private void ClothesButtonHandler(GameObject go )
	{
		PopViewCloseControl.GetInstance().CloseClothesPanel();
	}

	private void UnClockButtonHandler(GameObject go)
	{
		MusicManager.GetInstance().PlayUIAudio(14024);
		DoUnlockClothes();
	}
	
	private void SelectButtonHandler(GameObject go)
	{ 
		MusicManager.GetInstance().PlayUIAudio(14024);


		// If several slots are Selected, the last one found wins; 0 means no slot is Selected, so
		// nothing is saved and the panel just closes.
		selectedClothesId = 0;
		if(clothesTempList.Count>0)
		{
			for (int i = 0; i < clothesTempList.Count; i++) {
				ClothesUI tempUI = clothesTempList[i].GetComponent<ClothesUI>();
				if(tempUI.clothesStatu == ClothesStatuEnum.Selected)
				{
					selectedClothesId = tempUI.clothesId;
				}
			}
		}
		
		if(selectedClothesId !=0)
		{
			// The choice is stored in the session, then the whole hero model is written as JSON to
			// EncryptedPlayerPrefs under its id string, and only then applied to the in-game hero
			// and to ChangeClothesPanel.
			HeroModel plocalhero = PlayerSession.getInstance().GetHeroModelById(PlayerSession.getInstance().selectHeroId);
		    PlayerSession.getInstance().SaveNowHeroSelectClothesId(plocalhero.Id, selectedClothesId);
			//保持当前默认选择图片到本地
			EncryptedPlayerPrefs.SetString(plocalhero.Id.ToString(),JSONUtil.OneObjectToJsonData(plocalhero));
			HeroSelect.getInstance().ChangeHeroClothes( selectedClothesId,null,PlayerSession.getInstance().CurrentHeroIndex );
			ChangeClothesPanel.GetInstance().SelectClothes(selectedClothesId,null);
		}
		PopViewCloseControl.GetInstance().CloseClothesPanel();
		
	}
	
	
	
	/// <summary>
	/// Takes a hero id (callers pass selectHeroId). Each clothes id from the hero's config is bound
	/// to the slot at the same index in clothesList, so clothesList needs at least as many slots as
	/// the config lists; any extra slots stay hidden.
	/// </summary>
	private void UpdateClothesIcon(int clothesId )
	{
		clothesTempList.Clear();
		currentSelectClothesId = 0;
		
		HeroModel configHero = ConfigContext.GetInstance().GetHeroByID(clothesId);
		HeroModel localHero =  PlayerSession.getInstance().GetHeroModelById(PlayerSession.getInstance().selectHeroId);
		
 		//英雄模型
		pHeroModel = localHero;
		//皮肤模型
		cHeroModel = configHero;
		//获取配置文件中帅哥所有皮革ID
		List<int> clothesIdList = configHero.getClothesList();
		
		//当前选择的皮肤
		currentSelectClothesId = localHero.NowSelectClothesId;	
		// Ends non-zero only when the hero's NowSelectClothesId appears in the config list and
		// that clothes is unlocked; locked entries are skipped by the continue below.
		int localnowSelectClothesId = 0;
		for (int i = 0; i < clothesList.Count; i++) {
			clothesList[i].SetActive(false);
		}
		for (int i = 0; i < clothesIdList.Count; i++ )
		{
			clothesTempList.Add(clothesList[i]);
			ClothesModel tempConfigClothes = ConfigContext.GetInstance().GetClothesModelById(clothesIdList[i]);
			ClothesModel tempLocalClothes = PlayerSession.getInstance().GetClothesModelById(clothesIdList[i]);
			// InitInfo reads currentSelectClothesId from this controller, which was set just
			// above, to decide whether the slot starts as Selected.
			clothesList[i].GetComponent<ClothesUI>().InitInfo(clothesIdList[i]);
			clothesList[i].GetComponent<ClothesUI>().UpdateUI();
			clothesList[i].SetActive(true);
			
			
			
			if( tempLocalClothes.IsUnLock == 0 )
			{			
				continue;
			}
			
			if( localHero.NowSelectClothesId == clothesIdList[i] )
			{
				localnowSelectClothesId = clothesIdList[i];
			}
			
		}
		// Falls back to the first configured clothes, so the config list must not be empty.
		// Example: with list [A, B], where the hero chose B but B is locked, model A is shown.
		if(localnowSelectClothesId == 0)
		{
			UpdateHeroModel(clothesIdList[0]);
		}
		else
		{
			UpdateHeroModel(localnowSelectClothesId);
		}

	}


	//切换英雄模型
	public void UpdateHeroModel(int clothesId)
	{
		// currentClothesId and the labels are refreshed even when the same model is requested
		// again, so clicking the outfit already shown still updates the text and buttons.
		currentClothesId = clothesId;
		ChangeSelectAndUnClock();
		if(clothesId == preClothesId)
			return;
		
		preClothesId = clothesId;

		
		for (int i = 0; i < heroModelList.Count; i++) {
			heroModelList[i].SetActive(false);
		}
		GameObject tempHero = GetClothesGameObjectByNameAndPath(clothesId);
		
		// Small models get 0.1 added on every axis: a scale of 0.8 becomes 0.9, while 0.85 or
		// above is kept as it is. Only x is tested.
		Vector3 tempScale = tempHero.transform.localScale;
		if(tempScale.x < 0.85f)
		{
			tempScale = tempScale + new Vector3(0.1f,0.1f,0.1f);
		}

		tempHero.transform.parent = parent;
		// The model is kept inactive while it is reparented, placed and given heromodel's layer,
		// and it is activated only afterwards.
		tempHero.gameObject.SetActive(false);
		//因为时装比较特别，所以放在ZMotor稍微往后的位置，避免被时装遮挡
		tempHero.transform.localPosition = new Vector3(0f, 0f, -1);
		tempHero.transform.localEulerAngles = Vector3.zero;
		tempHero.transform.localScale = tempScale;
		int layer = heromodel.gameObject.layer;
		tempHero.gameObject.layer = layer;
		// Passes that layer down to the child objects as well, through GameObjectUtil.
		GameObjectUtil.CopyParentLayerToChildren(tempHero.transform);
		
		tempHero.gameObject.SetActive(true);
		
	}
	
	/// <summary>
	/// Returns the cached model whose HeroInfo.id matches. Otherwise it loads the prefab from
	/// GameAssetPool by the config's clothes name and asset path, instantiates it, tags it and
	/// caches it, so each clothes id is instantiated at most once per controller.
	/// </summary>
	private GameObject GetClothesGameObjectByNameAndPath(int clothesId)
	{
		for (int i = 0; i < heroModelList.Count; i++) {
			if( heroModelList[i].GetComponent<HeroInfo>().id == clothesId)
			{
				return heroModelList[i];
			}
		}
		ClothesModel tempConfigClothes = ConfigContext.GetInstance().GetClothesModelById(clothesId);

		GameObject modelPrefab = GameAssetPool.GetInstance().GetPrefab(tempConfigClothes.getClothesName(),tempConfigClothes.getAssetPass());
		Transform tempModel = GameObjectUtil.InstantiateObject(modelPrefab.transform);
		tempModel.gameObject.SetActive(true);
		tempModel.GetComponent<HeroInfo>().id = clothesId;
		heroModelList.Add(tempModel.gameObject);
		return tempModel.gameObject;
	}

	
	
	//切换皮肤Icon样式
	public void ChangeSelectStatu( int clothesId ) 
	{
		// Slots in Unlock status, which InitInfo assigns while IsUnLock is 0, keep their status.
		// Every other slot becomes Selected if its id matches and Notselected otherwise, and all
		// slots are redrawn.
		if(clothesTempList.Count>0)
		{
			for (int i = 0; i < clothesTempList.Count; i++) {
				ClothesUI cloth = clothesTempList[i].GetComponent<ClothesUI>();
				if( cloth.clothesStatu != ClothesStatuEnum.Unlock )
				{
					if( cloth.clothesId == clothesId )
					{
						cloth.clothesStatu = ClothesStatuEnum.Selected;
					}
					else
					{
						cloth.clothesStatu = ClothesStatuEnum.Notselected;
					}
				}
				cloth.UpdateUI();
			}
		}


		ChangeSelectAndUnClock();
	}
	
	//切换选择状态以及解锁状态（显示提示信息)
	public void ChangeSelectAndUnClock()
	{
		// Both labels are cleared first, so if no slot matches currentClothesId they stay empty,
		// and the buttons and name label keep their previous state.
		unclockCondictionLabel.text = string.Empty;
		ClothesDesLabel.text = string.Empty;
		for (int i = 0; i < clothesTempList.Count; i++) {
			ClothesUI tempClothes = clothesTempList[i].GetComponent<ClothesUI>();
			if( tempClothes.clothesId == currentClothesId )
			{
				ClothesDesLabel.text = tempClothes.cModel.getClothesDesc();
				// Condition text: nothing once the clothes is unlocked; the price when
				// getIsMoRen() is 0; a prompt to unlock the hero first, using cHeroModel's name,
				// when the hero itself is locked; otherwise the price.
				if(tempClothes.pModel.IsUnLock == 1)
				{
					unclockCondictionLabel.text =string.Empty;
				}
				else 
				if( tempClothes.pModel.getIsMoRen() == 0 )
				{
					ShowPrice(tempClothes.cModel);
				}
				else if( pHeroModel.IsUnLock == 0 )
				{
					unclockCondictionLabel.text = "请先解锁："+cHeroModel.getShowName();
				}
				else
				{
					ShowPrice(tempClothes.cModel);
				}
				
				// Locked clothes show the unlock button in place of the select button, and
				// unlocked clothes show the reverse.
				if(tempClothes.pModel.IsUnLock == 0)
				{
					selectButton.SetActive(false);
					unclockButton.SetActive(true);
				}
				else
				{
					selectButton.SetActive(true);
					unclockButton.SetActive(false);
				}
				heroNameLabel.text = tempClothes.cModel.getShowName();
			}
		}
	}
	
	/// <summary>
	/// Builds the cost text. The cost table is read only when it is non-empty and getUnLockSMSId()
	/// is not 2. Each gold or diamond key appends the price description, while the first other item
	/// appends its icon, owned count, a slash and the required amount, and then stops the loop.
	/// Example: owning 1 of an item that needs 3 appends the icon followed by 1/3. A non-zero SMS
	/// id then appends the price description once more.
	/// </summary>
	private void ShowPrice( ClothesModel configClothes )
	{
		string conditionDes = string.Empty;
		
		Dictionary<int,int> clothesCostDic = configClothes.getUnlockCostDic();
		if(clothesCostDic != null && clothesCostDic.Count!=0 && configClothes.getUnLockSMSId() !=2)
		foreach (KeyValuePair<int,int> kv in clothesCostDic) 
		{
			if ( kv.Key == PlayerSession.getInstance().GoldCoinItemId || kv.Key == PlayerSession.getInstance().DiamondItemId  ) 
			{
				conditionDes += configClothes.getUnlockPriceDesc(); 
				Debug.Log("1111--"+conditionDes);
			}
			else
			{
				var tempConfigItem = ConfigContext.GetInstance().GetItemById(kv.Key);
				var tempLocalItem = PlayerSession.getInstance().GetItemModelById(kv.Key);
				conditionDes += tempConfigItem.getIcon();
				conditionDes += tempLocalItem.getCount().ToString() +"/";
				conditionDes += kv.Value.ToString();	
				break;
			}
		}
		if( configClothes.getUnLockSMSId() != 0 )
		{
			conditionDes += configClothes.getUnlockPriceDesc();
		}

		
		unclockCondictionLabel.text = ("解锁消耗：" + conditionDes );
		
		
	}
	

	
	
	/// <summary>
	/// Acts only when the current slot's clothes is locked. When getIsMoRen() is non-zero, the
	/// clothes uses its own id once the hero is unlocked, or the getIsMoRen() value while the hero
	/// is locked; otherwise the hero's NowSelectClothesId is used. Two ids from MyParameter go
	/// through gift-pack popups, and any other id goes through BuyAndRechargeUtil.UnlockClothes
	/// with this method as the callback.
	/// </summary>
	public void DoUnlockClothes()
	{
		HeroModel tempHero = pHeroModel;
		// Placeholders for the case where no slot matches currentClothesId; the loop below
		// replaces them with the matching slot's player and config models.
		ClothesModel localClothes = new ClothesModel();
		ClothesModel tempConfigClothes = new ClothesModel();

			for (int i = 0; i < clothesTempList.Count; i++)
			{
				ClothesUI tempClothes = clothesTempList[i].GetComponent<ClothesUI>();
				if( tempClothes.clothesId == currentClothesId )
				{
					localClothes = tempClothes.pModel;
					tempConfigClothes = tempClothes.cModel;
				}
			}

		if(localClothes.IsUnLock == 0)
		{
			if( tempConfigClothes.getIsMoRen() != 0 )
			{
				int clothesId = 0 ;
				if( tempHero.IsUnLock == 1 )
				{
					clothesId = localClothes.Id ;
				}
				else
				{
					clothesId = tempConfigClothes.getIsMoRen() ;
				}
				//暂时不考虑签到日记未满的问题
				if(clothesId == MyParameter.myyMoRenClothesId)//这个是西红柿的时装ID
				{
					bool isMyybigLiBaoBuy = false;
					List<CustomModel> tempCustomList = PlayerSession.getInstance().GetCustomList();
					for (int i = 0; i < tempCustomList.Count; i++) {
						//找到礼包
						if(tempCustomList[i].getId() == 49024)
						{
							isMyybigLiBaoBuy = true;
							//没有买的话价格为全价
							if(tempCustomList[i].getCondiction1() == 1)
							{
								PopViewCloseControl.GetInstance().ShowLiBao(LiBaoZhuFuEnum.MYYDaLiBao);
							}
							else//买了的话为半价
							{
								MainMenuPanel.main.MYYDaLiBao();
							}
						}
					}
					//没有礼包查询记录的话（可能是数据木有下来）还是弹出正常的出售
					if(isMyybigLiBaoBuy ==false)
					{
						PopViewCloseControl.GetInstance().ShowLiBao(LiBaoZhuFuEnum.MYYDaLiBao);
					}
				}
				else if(clothesId == MyParameter.xyyCunJieClothesId)//存界
				{
					bool isXyyNewYearBuy = false;
					List<CustomModel> tempCustomList = PlayerSession.getInstance().GetCustomList();
					for (int i = 0; i < tempCustomList.Count; i++) {
						//找到礼包
						if(tempCustomList[i].getId() == 49024)
						{
							isXyyNewYearBuy = true;
							//没有买的话价格为全价
							if(tempCustomList[i].getCondiction1() == 1)
							{
								PopViewCloseControl.GetInstance().ShowLiBao(LiBaoZhuFuEnum.XYYNewYearClothes);
							}
							else//买了的话为半价
							{
								MainMenuPanel.main.SMSBuyXYYNewYearClothes();
							}
						}
					}
					//没有礼包查询记录的话（可能是数据木有下来）还是弹出正常的出售
					if(isXyyNewYearBuy ==false)
					{
						PopViewCloseControl.GetInstance().ShowLiBao(LiBaoZhuFuEnum.XYYNewYearClothes);
					}
				}
				else
				{
					BuyAndRechargeUtil.UnlockClothes(clothesId,null,DoUnlockClothes);
				}
				
			}
			else if(tempHero.NowSelectClothesId == MyParameter.myyMoRenClothesId)//这个是西红柿的时装ID
			{
				bool isMyybigLiBaoBuy = false;
				List<CustomModel> tempCustomList = PlayerSession.getInstance().GetCustomList();
				for (int i = 0; i < tempCustomList.Count; i++) {
					//找到礼包
					if(tempCustomList[i].getId() == 49024)
					{
						isMyybigLiBaoBuy = true;
						//没有买的话价格为全价
						if(tempCustomList[i].getCondiction1() == 1)
						{
							PopViewCloseControl.GetInstance().ShowLiBao(LiBaoZhuFuEnum.MYYDaLiBao);
						}
						else//买了的话为半价
						{
							MainMenuPanel.main.MYYDaLiBao();
						}
					}
				}
				//没有礼包查询记录的话（可能是数据木有下来）还是弹出正常的出售
				if(isMyybigLiBaoBuy ==false)
				{
					PopViewCloseControl.GetInstance().ShowLiBao(LiBaoZhuFuEnum.MYYDaLiBao);
				}
			}
			else if(tempHero.NowSelectClothesId == MyParameter.xyyCunJieClothesId)//存界
			{
				bool isXyyNewYearBuy = false;
				List<CustomModel> tempCustomList = PlayerSession.getInstance().GetCustomList();
				for (int i = 0; i < tempCustomList.Count; i++) {
					//找到礼包
					if(tempCustomList[i].getId() == 49024)
					{
						isXyyNewYearBuy = true;
						//没有买的话价格为全价
						if(tempCustomList[i].getCondiction1() == 1)
						{
							PopViewCloseControl.GetInstance().ShowLiBao(LiBaoZhuFuEnum.XYYNewYearClothes);
						}
						else//买了的话为半价
						{
							MainMenuPanel.main.SMSBuyXYYNewYearClothes();
						}
					}
				}
				//没有礼包查询记录的话（可能是数据木有下来）还是弹出正常的出售
				if(isXyyNewYearBuy ==false)
				{
					PopViewCloseControl.GetInstance().ShowLiBao(LiBaoZhuFuEnum.XYYNewYearClothes);
				}
			}
			else
			{
				BuyAndRechargeUtil.UnlockClothes(tempHero.NowSelectClothesId,null,DoUnlockClothes);
			}
		}
	}
	
	/// <summary>
	/// Overload that callers outside this class use to rebuild the slots for the session's
	/// currently selected hero.
	/// </summary>
	public void UpdateClothesIcon()
	{
		UpdateClothesIcon(PlayerSession.getInstance().selectHeroId  );
	}
}
