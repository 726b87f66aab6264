/*
 * Drives one skill row in the upgrade list. A caller sets the model, level and hero id and then
 * calls SetUI, which draws the stars and description, and reads the price for the next level into
 * the price field. A click goes through the session-wide isCanBuySkill flag to DoBuySkillLvUp,
 * which charges that stored price, saves the new level and redraws through SetUI. A purchase
 * therefore charges whatever SetUI last displayed.
 */
using UnityEngine;

public class SkillLvUp : MonoBehaviour {
	public Transform buyButton;
	private int id;
	public int price;
	private SkillLvUpPriceModel skillPriceModel;
	private int nowHeroId;
	
	public UISprite iconSprite;
	public UILabel introduceLabel;
	public UILabel skillNameLabel;
	public UISprite[] skillStars;
	public UILabel pricelabel;
	public UISprite costIconSprite;
	
	public GameObject haveFullLevel;
	/// <summary>
	/// Upgrades stop at this fixed cap of 5, not at the model's own full level. SetUI hides the buy
	/// controls when nowLv equals it.
	/// </summary>
	private int fullLv = 5;
	private int nowLv = 1;
	
	public string starName = "N115_LevelStar";
	public string kongXinStar = "N115_LevelStarBottom";
	
	// Use this for initialization
	void Start () {
		UIEventListener.Get(buyButton.gameObject).onClick += BuySkillLvUpHander;
	}
	
	private void BuySkillLvUpHander(GameObject go) {
		MusicManager.GetInstance().PlayUIAudio(14024);
		if (PlayerSession.getInstance().isCanBuySkill) {
			//点击之后设置成不能购买
			DoBuySkillLvUp();	
		} else {
			//请稍等
			Alert.ShowSingle("Please wait !!!");
		}
	}
	
	/// <summary>
	/// The flag is cleared first and restored at the end on every path that returns normally, so it
	/// spans only this call. Example: at nowLv 4 this charges the price SetUI read for level 5,
	/// saves level 5, and sets nowLv to 5, after which SetUI hides the button.
	/// </summary>
	private void DoBuySkillLvUp() {
		//做购买动作即，从点击购买到做完动作时间段内都不能买
		PlayerSession.getInstance().isCanBuySkill = false;
		if (nowLv < fullLv) {
			// Buy also receives this method as a delegate. Only a true result records the upgrade
			// here.
			if (BuyAndRechargeUtil.Buy(PlayerSession.getInstance().GoldCoinItemId, price, new BuyAndRechargeUtil.DoSMSSuccessOnceAgainPopFuc(DoBuySkillLvUp))) {
				AlertTextModel atm = ConfigContext.GetInstance().GetAlertTextById(12003);
				Alert.ShowSingle(atm.getText(), atm.getTime());
				
				DataEyeEvent.GetInstance().VirtualMonetaryProduceStatistics(VirtualGoodsSourceStatisticalTypeEnum.Consume,
					VirtualMoneyReason.SkillUpgrade,
					(VirtualMoneyEnum)PlayerSession.getInstance().GoldCoinItemId,
					price,
					PlayerSession.getInstance().GetItemModelById(PlayerSession.getInstance().GoldCoinItemId).getCount());
				
				//购买成功存储数据		
				PlayerSession.getInstance().SaveSkillLevelAndTime(nowHeroId, nowLv + 1, skillPriceModel.getSkillType());	
				nowLv++;
					LoadingController.Instance.LogOut();
				
				SetUI();
			}
		} else {
			//满级了！
			Alert.ShowSingle("full Levl");
		}
		
		PlayerSession.getInstance().isCanBuySkill = true;
	}
	
	public void setId(int id) {
		this.id = id;
	}
	
	
	public void setSkillLvUpModel(SkillLvUpPriceModel model) {
		skillPriceModel = model;
	}
	
	
	public void setNowLv(int lv) {
		nowLv = lv;
	}
	
	public void setNowHeroId(int heroId) {
		nowHeroId = heroId;
	}
		
	/// <summary>
	/// Without a model nothing is drawn and price keeps its old value.
	/// </summary>
	public void SetUI() {
		if (skillPriceModel == null) {
			Debug.Log("SkillLvUpPriceModel is null in skillLvUp.cs");	
			return;
		}
		
		if (nowLv == fullLv) {
			HideBuyButtonAndPriceLabel();
		} else {
			ShowBuyButtonAndPriceLabel();
		}
		
		SetPriceLabel(skillPriceModel.GetPriceByLv(nowLv + 1));
		SetSkillStars(nowLv);
		SetIntroduceLabel(skillPriceModel.getSkillDesc());
		if (skillNameLabel != null) {
			skillNameLabel.text = skillPriceModel.getSkillName();
		}
	}	
	
	private void HideBuyButtonAndPriceLabel() {
		haveFullLevel.gameObject.SetActive(true);
		buyButton.gameObject.SetActive(false);
		pricelabel.gameObject.SetActive(false);	
		costIconSprite.gameObject.SetActive(false);
	}
	
	private void ShowBuyButtonAndPriceLabel() {
		haveFullLevel.gameObject.SetActive(false);
		buyButton.gameObject.SetActive(true);
		pricelabel.gameObject.SetActive(true);	
		costIconSprite.gameObject.SetActive(true);		
	}
	
	public void SetIconSprite(string icon) {
		iconSprite.spriteName = icon;
	}
	
	public void SetIntroduceLabel (string text) {
		introduceLabel.text = text;
	}
	
	/// <summary>
	/// The first lv stars get starName and the rest get kongXinStar. With 5 stars and lv 3, indexes
	/// 0-2 are filled and 3-4 are hollow. lv must not exceed skillStars.Length.
	/// </summary>
	public void SetSkillStars(int lv) {
		for (int i = 0; i < lv; i++) {
			skillStars[i].spriteName = starName;
		}
		
		for (int i = lv; i < skillStars.Length; i++) {
			skillStars[i].spriteName = kongXinStar;
		}
	}
	
	/// <summary>
	/// Also sets price, the amount DoBuySkillLvUp charges.
	/// </summary>
	public void SetPriceLabel(int prices) {
		price = prices;
		pricelabel.text = prices.ToString();
	}
	
}
