/*
 * Drives one pet button in the pet grid. UpdateUI stores the model, picks a sprite by pet ID and
 * shows 1 to 4 grade stars. A click is refused while a recharge is in progress; otherwise it goes
 * to unlock or upgrade. Each path pays at once when the player has enough wealth. If not, it opens
 * a recharge for the shortfall and registers the matching finish method as the success callback.
 * That method pays the price kept in finalPricemodelToPay, refreshes this button and updates the
 * main menu's wealth display.
 */
using UnityEngine;
using System.Collections.Generic;

public class PetsUI : MonoBehaviour {
	
	public UISprite petSprite;
    public GameObject petGrade;
	public GameObject[] petGradeStars;
	
	private PetsModel pet;
	private PetsModelRemote petRemote;
	
	/// <summary>
	/// Kept in a field so the callback run after a recharge pays the same price that was chosen at
	/// click time.
	/// </summary>
	private PriceModelRemote finalPricemodelToPay;
	
	private static Dictionary<string,int> jd;
	
	//各个等级的x坐标应该不一样
	private Vector3[] localPositionsForpetGrade=new Vector3[]{new Vector3(0f,-50f,0f), new Vector3(-10f,-50f,0f), new Vector3(-20f,-50f,0f), new Vector3(-30f,-50f,0f)};

	public PetsModel GetPetsModel(){
		return pet;
	}
	public void UpdateUI(PetsModel model)  
    {  
        pet = model;
		petRemote=model;
		string curIconName=petSprite.spriteName;
		// Three specific IDs get fixed sprite names; any other ID keeps the sprite already set.
		switch(pet.ID){
		case 56001:
			curIconName="pet_xixi";
			break;
		case 56002:
			curIconName="pet_dandan";
			break;
		case 56003:
			curIconName="pet_dada";
			break;
		}
		petSprite.spriteName=curIconName;
		int petGradeStar=gradeName2StarGrade();
		if(petGradeStar>0){
			petGrade.transform.localPosition=localPositionsForpetGrade[petGradeStar-1];
			// Stars are only switched on, so stars turned on by an earlier call stay on.
			for(int i=0;i<petGradeStar;i++){
				petGradeStars[i].SetActive(true);
			}
		}
		if(petRemote.IsModelInStore()){
			
		}
		if(petRemote.IsModelCanUpGrade()){
			
		}
		if(petRemote.IsModelTopGrade()){
			
		}
    } 
	
	/// <summary>
	/// Maps the grade letter to stars regardless of case, S = 4 down to C = 1; any other value
	/// gives -1, which skips both the stars and the repositioning.
	/// </summary>
	private int gradeName2StarGrade(){
		
		string gradeName=petRemote.GetGrade();
		switch(gradeName){
		case "s":case "S":
			return 4;
		case "a":case "A":
			return 3;
		case "b":case "B":
			return 2;
		case "c":case "C":
			return 1;
		default:return -1;
		}
	}
	
	void Start () {
	}
	
	private void ClickButtonHandler(GameObject go){
		
		MusicManager.GetInstance().PlayUIAudio(14024);
		
		
		// While a recharge is running, the click shows a configured alert and does nothing else.
		if(LoadingController.Instance.loginProxy.GetIsNowRecharge()){
			
			AlertTextModel almodel = ConfigContext.GetInstance().GetAlertTextById(12038);
			Alert.ShowSingle(almodel.getText(),almodel.getTime());
			
			return ;
		}
		
		if(petRemote.IsModelInStore()){
			
			UnLockHandler();
		}
		else if(petRemote.IsModelCanUpGrade()){
			UpGradeHandler();

		}
		else{
		}
	}
	
	void UpGradeHandler(){
		Debug.Log("upgrade");
		PriceModelRemote priceModel=((UpGradeModelRemote)petRemote).GetProperUpGradePriceModel();
		finalPricemodelToPay=priceModel;
		// For the ANYBYRMB price, compared by reference, the click has no effect.
		if(priceModel!=PriceModel.ANYBYRMB)
		{
			if(priceModel.IsWealthUponPrice()){
                
                finallyPayAndUnGrade();
			}
			else{
					// Picks the first recharge offer for this price's ID that covers the missing
					// amount, then sets the finish method as the success callback.
					RechargeModel rechargeModel=ConfigContext.GetInstance().GetFirstCanBuyRechargeModel(((PriceModel)priceModel).ID,priceModel.GetMoreWealthNeedToPay());
					BuyAndRechargeUtil.Recharge(rechargeModel,false);
                    BuyAndRechargeUtil.myDoSMSSuccessOnceAgainPopFuc = finallyPayAndUnGrade;
			}

		}
		else
		{
			
		}
	}
    
    private void finallyPayAndUnGrade(){
        ((UpGradeModelRemote)petRemote).PayAndUpGradeModel(finalPricemodelToPay);
	    UpdateUI(pet);
        if (MainMenuPanel.main != null)
	    {
	        MainMenuPanel.main.OnShowTotalWealth();
	    }
    }
	
	void UnLockHandler(){
		Debug.Log("unlock");
		// Mirrors the upgrade flow, except that finalPricemodelToPay is set only when the price is
		// not ANYBYRMB.
		PriceModelRemote priceModel=petRemote.GetProperUnLockPriceModel();

		if(priceModel!=PriceModel.ANYBYRMB)
		{
			
			finalPricemodelToPay=priceModel;
			
			
			if(priceModel.IsWealthUponPrice())
			{

                finallyPayAndUnlock();
				
			}
			else
			{
					RechargeModel rechargeModel=ConfigContext.GetInstance().GetFirstCanBuyRechargeModel(((PriceModel)priceModel).ID,priceModel.GetMoreWealthNeedToPay());
					BuyAndRechargeUtil.Recharge(rechargeModel,false);
				    BuyAndRechargeUtil.myDoSMSSuccessOnceAgainPopFuc = finallyPayAndUnlock;
			}
		}
		else
		{
			
		}
		
	}
    
    private void finallyPayAndUnlock(){
        petRemote.PayAndUnlockModel(finalPricemodelToPay);
		UpdateUI(pet);
        if (MainMenuPanel.main != null)
		{
		    MainMenuPanel.main.OnShowTotalWealth();
		}
    
    }

}
