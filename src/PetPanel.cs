/*
 * Drives the pet panel. When the panel is enabled, it looks up the pet whose ID is stored in the
 * player session, passes that pet to the info and 3D-model views, shows the unlock, upgrade or
 * full-level buttons that match the pet's state, and refills the scroll list from the configured
 * pet list. The unlock, step-upgrade and one-key handlers first check isbusy. They then pay at
 * once if the player's wealth covers the price; otherwise they start a recharge and register the
 * matching finallyPayAnd… method to run after it. Those finish methods pay, rebuild the panel and
 * refresh the wealth display.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using P31;

public class PetPanel : MonoBehaviour 
{
	//  tag for pet
	public GameObject petGrid;
	public GameObject [] petsUI ;
	
	//  button for pet
	public GameObject UnLockButton ;
	public GameObject OneKeybutton ;
	public GameObject UpGradeButton ;
	public GameObject FullLevelButton ;
	public GameObject SelectNextButton ;
	public GameObject SelectPreButton ;
	
	// pet info
	public GameObject PetInfo ;
	public GameObject Pet3DModel ;
	
	//pet short desc
	public GameObject ShowPetDescButton ;
	
	/// <summary>
	/// Set in Awake, so GetInstance returns null until a panel has awoken.
	/// </summary>
	private static PetPanel _instance;
	public static PetPanel GetInstance()
	{
		return _instance;
	}
	
	/// <summary>
	/// onshowPet and onShowPetremote point to the same object (see UpdateOnShowPet), viewed through
	/// two types.
	/// </summary>
	private PetsModel onshowPet;
	private PetsModelRemote onShowPetremote;
	/// <summary>
	/// Kept as a field because the recharge callbacks take no arguments and must read the price
	/// chosen by the handler.
	/// </summary>
	private PriceModelRemote finalPricemodelToPay;
	
	// Use this for initialization
	void Awake () 
	{
		_instance = this;
	}
	
	/// <summary>
	/// Runs each time the panel is shown, so a shown-pet ID changed elsewhere appears here.
	/// </summary>
	void OnEnable()
	{
		UpdateOnShowPet();
		UpdateOnShowScrollView();
		
	}
	
	void Start () 
	{
		//  add listener for  buttons
		UIEventListener.Get (UnLockButton).onClick = UnLockHandler ;
		UIEventListener.Get (UpGradeButton).onClick = UpGradeHandler ;
		UIEventListener.Get (OneKeybutton).onClick = OneKeyUpGradeHandler ;
		UIEventListener.Get(SelectNextButton).onClick = SelectNextPet;
		UIEventListener.Get(SelectPreButton).onClick = SelectPrePet;
		UIEventListener.Get(ShowPetDescButton).onClick = MainMenuPanel.main.showHero_PetTips.OpenPanel;
	}
	
	void UpdateOnShowScrollView()
	{
		List<PetsModel> myPetsModelList = ConfigContext.GetInstance().GetPetsModelList();
		// The coroutine is started by its string name, so UpdateView must keep that name and take
		// one parameter.
		StartCoroutine("UpdateView",myPetsModelList);
	}
	
	IEnumerator  UpdateView( List<PetsModel> modelList )
	{
		// petsUI and modelList share index i, so the configured list needs at least petsUI.Length
		// entries. A null UI slot still uses up its model.
		for(int i = 0 ; i < petsUI.Length ; i++)
		{
			GameObject petui = petsUI[i];
			PetsModel pet = modelList[i];
			if (petui != null)
			{
				petui.GetComponent<PetsUI>().UpdateUI(pet);
			}
		}
		// Called by name after a very short delay, so the centring runs after this method returns
		// and not inside it.
		petGrid.GetComponent<UICenterOnChild>().Invoke("DefaultPet",0.000056f);
		yield return null;
	}
	
	public void UpdateOnShowPet()
	{
		Model model = new Model();
		int idTemp = PlayerSession.getInstance().OnShowPetId;
		LoadXMLUtl.GetModelByID( ConfigContext.GetInstance().GetPetsModelList().ToArray(), idTemp, ref model);
		// If the model found is not a PetsModel, the as cast leaves onshowPet null.
		onshowPet = model as PetsModel;
		
		onShowPetremote = onshowPet;
		UpdateOnshowPetInfo();
		UpdateOnShowPetView();
		UpdateOnShowBtnView();
	}
	
	void UpdateOnShowPetView()
	{
		Pet3DModel.GetComponent<ManagePet3DModel>().UpdatePet3DModel(onshowPet);
	}
	void UpdateOnshowPetInfo()
	{
		PetInfo.GetComponent<ManagePetInfo>().UpdatePetInfo(onshowPet);
	}
	
	void UpdateOnShowBtnView()
	{	
	   
		// These three checks are separate ifs, so a later true check overrides an earlier one. If
		// none is true, the buttons keep their previous state.
		if ( onShowPetremote.IsModelInStore() )
		{
			UnLockButton.SetActive(true);
			UpGradeButton.SetActive(false);
			OneKeybutton.SetActive(false);
			FullLevelButton.SetActive(false);
		}
		
		if ( onShowPetremote.IsModelCanUpGrade() )
		{
			UnLockButton.SetActive(false);
			UpGradeButton.SetActive(true);
			OneKeybutton.SetActive(true);
			FullLevelButton.SetActive(false);
		}
		
		if ( onShowPetremote.IsModelTopGrade() )
		{
			UnLockButton.SetActive(false);
			UpGradeButton.SetActive(false);
			OneKeybutton.SetActive(false);
			FullLevelButton.SetActive(true);
		}
		
	}
	
	void UnLockHandler(GameObject go)
	{
		if ( isbusy() )
		{
			return;
		}
		if ( onShowPetremote.IsModelInStore() )
		{
			PriceModelRemote theunlockPriceModel = onShowPetremote.GetProperUnLockPriceModel();
			// ANYBYRMB is a sentinel price; when it is returned, nothing happens.
			if ( theunlockPriceModel != PriceModel.ANYBYRMB )
			{
				finalPricemodelToPay = theunlockPriceModel;
				if ( theunlockPriceModel.IsWealthUponPrice() )
				{
					// Only the direct-pay path registers these two callbacks, and it does so
					// before paying.
					onShowPetremote.AddDelegateAfterUnlock(MakeCurrentUnlockpetSelected);
					onShowPetremote.AddDelegateAfterUnlock(HeroSelect.getInstance().UpDateSelectPet);
					finallyPayAndUnlock();
				}
				else
				{
				    // When wealth falls short, this picks the first recharge offer for this
				    // price's ID that covers the shortfall. finallyPayAndUnlock is stored as the
				    // callback to run after a successful recharge.
				    RechargeModel mySMSmodelForPricemodel = ConfigContext.GetInstance().GetFirstCanBuyRechargeModel(((PriceModel)theunlockPriceModel).ID, theunlockPriceModel.GetMoreWealthNeedToPay());
				    BuyAndRechargeUtil.Recharge(mySMSmodelForPricemodel, false);
				    BuyAndRechargeUtil.myDoSMSSuccessOnceAgainPopFuc = finallyPayAndUnlock;
				}
			}
			else
			{
				
			}
		}
	}
	
	/// <summary>
	/// Makes the pet just unlocked the selected pet and saves its ID.
	/// </summary>
	void MakeCurrentUnlockpetSelected()
	{
		PlayerSession.getInstance().SelectPetId = onshowPet.ID;
		PlayerSession.getInstance().SavePetId(onshowPet.ID);
	}
	
	void finallyPayAndUnlock()
	{
		    onShowPetremote.PayAndUnlockModel(finalPricemodelToPay);
			UpdateOnShowPet();
			if ( MainMenuPanel.main != null)
			{
				MainMenuPanel.main.OnShowTotalWealth();
			}
	}
	
	void UpGradeHandler( GameObject go )
	{
		if ( isbusy() )
		{
			return;
		}
		if ( onShowPetremote.IsModelCanUpGrade() )
		{
			// stepbystep asks for the single-step upgrade price; the one-key handler passes onekey
			// instead.
			PriceModelRemote theupgradePriceModel = ((UpGradeModelRemote)onShowPetremote).GetProperUpGradePriceModel(OneKeyPriceModel.stepbystep);
			finalPricemodelToPay = theupgradePriceModel;
			if ( theupgradePriceModel != PriceModel.ANYBYRMB )
			{
				if ( theupgradePriceModel.IsWealthUponPrice() )
				{
					finallyPayAndUnGrade();
				}
				else
				{
				    RechargeModel mySMSmodelForPricemodel = ConfigContext.GetInstance().GetFirstCanBuyRechargeModel(((PriceModel)theupgradePriceModel).ID, theupgradePriceModel.GetMoreWealthNeedToPay());
				    BuyAndRechargeUtil.Recharge(mySMSmodelForPricemodel, false);
				    BuyAndRechargeUtil.myDoSMSSuccessOnceAgainPopFuc = finallyPayAndUnGrade;
				}
			}
			else
			{
				
			}
		}
	}
	
	/// <summary>
	/// Pays with the price stored by UpGradeHandler, then redraws the panel so the buttons show the
	/// pet's new grade.
	/// </summary>
	void finallyPayAndUnGrade()
	{
		    ((UpGradeModelRemote)onShowPetremote).PayAndUpGradeModel(finalPricemodelToPay , OneKeyPriceModel.stepbystep);
			UpdateOnShowPet();
			if ( MainMenuPanel.main != null)
			{
				MainMenuPanel.main.OnShowTotalWealth();
			}
	}
	
	void OneKeyUpGradeHandler( GameObject go )
	{
		if ( isbusy() )
		{
			return;
		}
		if ( onShowPetremote.IsModelCanUpGrade() )
		{
			PriceModelRemote onekeyPriceModel = ((UpGradeModelRemote)onShowPetremote).GetProperUpGradePriceModel(OneKeyPriceModel.onekey);
			finalPricemodelToPay = onekeyPriceModel;
			if ( onekeyPriceModel != PriceModel.ANYBYRMB )
			{
				if ( onekeyPriceModel.IsWealthUponPrice() )
				{
					finallyPayAndOneKey();
				}
				else
				{
				    RechargeModel mySMSmodelForPricemodel = ConfigContext.GetInstance().GetFirstCanBuyRechargeModel(((PriceModel)onekeyPriceModel).ID, onekeyPriceModel.GetMoreWealthNeedToPay());
				    BuyAndRechargeUtil.Recharge(mySMSmodelForPricemodel, false);
				    BuyAndRechargeUtil.myDoSMSSuccessOnceAgainPopFuc = finallyPayAndOneKey;
				}
			}
			else
			{
				
			}
		}
	}
	
	void finallyPayAndOneKey()
	{
		((UpGradeModelRemote)onShowPetremote).PayAndUpGradeModel(finalPricemodelToPay, OneKeyPriceModel.onekey);
		UpdateOnShowPet();
		if ( MainMenuPanel.main != null)
		{
			MainMenuPanel.main.OnShowTotalWealth();
		}
	}
	/// <summary>
	/// The next index wraps around. Example: with 5 pets and the shown pet at index 4, (4+1+5)%5
	/// gives 0. If the shown ID is not in the list, i ends at Length and the indexing below throws.
	/// </summary>
	void SelectNextPet(GameObject go)
	{
		
		PetsModel[] petsModels = ConfigContext.GetInstance().GetPetsModelList().ToArray();
		int i = 0;
		for(;i<petsModels.Length;i++)
		{
			if (petsModels[i].ID == this.onshowPet.ID)
			{
			 i = (i +1+ petsModels.Length)%petsModels.Length;
			 break;
			}
		}
		PetsModel newPetsModel = petsModels[i];
		
		PlayerSession.getInstance().OnShowPetId = newPetsModel.ID;
		UpdateOnShowPet();
		UpdateOnShowScrollView();
	}
	void SelectPrePet(GameObject go)
	{
		PetsModel[] petsModels = ConfigContext.GetInstance().GetPetsModelList().ToArray();
		int i = 0;
		for(;i<petsModels.Length;i++)
		{
			if (petsModels[i].ID == this.onshowPet.ID)
			{
			 // Length is added so the left operand stays non-negative, because C# % keeps the sign
			 // of the dividend. Example: index 0 with 5 pets gives (0-1+5)%5 = 4.
			 i = (i -1+ petsModels.Length)%petsModels.Length;
			 break;
			}
		}
		PetsModel newPetsModel = petsModels[i];
		
		PlayerSession.getInstance().OnShowPetId = newPetsModel.ID;
		UpdateOnShowPet();
		UpdateOnShowScrollView();
	}
	
	/// <summary>
	/// Plays a click sound on every call. While a recharge is running, it shows a configured alert
	/// and returns true, which blocks the calling handler.
	/// </summary>
	private bool isbusy()
	{
		MusicManager.GetInstance().PlayUIAudio(14024);
		if( LoadingController.Instance.loginProxy.GetIsNowRecharge() )
		{
			AlertTextModel alertTextModel = ConfigContext.GetInstance().GetAlertTextById(12038);
			Alert.ShowSingle( alertTextModel.getText() , alertTextModel.getTime() );
			return true;
		}
		return false;
	}
}
