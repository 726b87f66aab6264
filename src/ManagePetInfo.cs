/*
 * Fills a pet detail panel from one PetsModel, read through PetsModelRemote: name, current/max
 * level, skill and bonus name lists, and the cost of the next action. The unlock cost is written
 * when the pet is in the store. The step-by-step and one-key upgrade costs are written when it can
 * be upgraded; if both hold, the upgrade values overwrite the unlock ones.
 */
using UnityEngine;

public class ManagePetInfo : MonoBehaviour {
	public UILabel petname;
	public UILabel petlvl;
	public UILabel skillDes;
	public UILabel plusDes;
	//点击开启按钮后
	public UILabel Notice;
	public UISprite CostItemSprite;
	public UILabel Cost;
	public UILabel NoticeEnd;
	public UILabel OneKeyCostLabel;//一键升级
	public UISprite OneKeyCostSprite;
	
	public void UpdatePetInfo(PetsModel onshowPet){
		PetsModelRemote petRemote=onshowPet;
		petname.text=petRemote.GetTittle();
		petlvl.text = petRemote.GetCurrentLevel()+"/"+petRemote.GetMaxLevel();
		
		SkillModel[] skillModel=petRemote.GetSkillModel();
		PlusModel[] plusModel=petRemote.GetPlusModel();
		
		// Cleared first so that calling this again on the same panel does not append to the
		// previous pet's text.
		skillDes.text=string.Empty;
		plusDes.text=string.Empty;
		if(skillModel==null)
		{
			skillDes.text="无";
		}
		else
		{
			foreach(SkillModel sk in skillModel){
				// Each skill name gets a trailing ";", so skills "A" and "B" give "A;B;". Bonus
				// names below are joined with no separator.
				skillDes.text=skillDes.text+sk.getShowName()+";";
			} 
		}
		
		
		if(plusModel==null)
		{
			plusDes.text="无";
		}
		else
		{ 
			foreach(PlusModel pl in plusModel){
				plusDes.text+=pl.getShowName();
			}
		}
		
		
		
		if(petRemote.IsModelInStore()){
			string noticeStr="(解锁花费";
			Notice.text=noticeStr;
			PriceModelRemote curPriceModel=petRemote.GetProperUnLockPriceModel();
			CostItemSprite.spriteName=curPriceModel.GetPriceSpriteName();
			Cost.text=curPriceModel.GetPrice()+"";
		}
		
		
		if(petRemote.IsModelCanUpGrade()){
			string noticeStr="(升级花费";
			Notice.text=noticeStr;
			PriceModelRemote curPriceModel=((UpGradeModelRemote)petRemote).GetProperUpGradePriceModel(OneKeyPriceModel.stepbystep);
			CostItemSprite.spriteName=curPriceModel.GetPriceSpriteName();
			Cost.text=curPriceModel.GetPrice()+"";
			
			// ===========一键升级===============
			PriceModelRemote onekeycurPriceModel=((UpGradeModelRemote)petRemote).GetProperUpGradePriceModel(OneKeyPriceModel.onekey);
			OneKeyCostSprite.spriteName=onekeycurPriceModel.GetPriceSpriteName();
			OneKeyCostLabel.text=onekeycurPriceModel.GetPrice()+"";
		}
		
		// Visibility depends only on top grade, and these four cost widgets are toggled together;
		// the one-key cost widgets are not toggled here.
		Notice.gameObject.SetActive(!petRemote.IsModelTopGrade());
		CostItemSprite.gameObject.SetActive(!petRemote.IsModelTopGrade());
		Cost.gameObject.SetActive(!petRemote.IsModelTopGrade());
		NoticeEnd.gameObject.SetActive(!petRemote.IsModelTopGrade());
		
	}
}
