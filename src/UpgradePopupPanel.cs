/*
 * Shows and performs hero level-ups for the selected hero. OnShowHeroLevelInfo redraws everything
 * from the player's saved hero and the level config: level pips, HP pips, skill effect text for
 * this level and the next, and the cost. LevelUpHandler re-reads the hero, pays through LevelPay,
 * saves the new level and HP, and redraws with the same method. The full-level button hands over
 * to BuyAndRechargeUtil.FullLvUp.
 */
using UnityEngine;

public class UpgradePopupPanel : GameBasePanel {
	public Transform levelUpButton;
	public Transform fullLevelButton;
	
	public UIGrid nowLevelGrid;
	public UIGrid nextLevelGrid;
	public UIGrid nowHPGrid;
	public UIGrid nextHPGrid;
	
	public UISprite[] nowLevel;
	public UISprite[] nextLevel;
	public UISprite[] nowHp;
	public UISprite[] nextHp;
	
	public UISprite lvUpCostIcon;
	public GameObject spendGameObject;
	public UILabel lvUpCostLabel;
	public UILabel freeRelieveLabel1;
	public UILabel freeRelieveLabel2;
	public UILabel skillDesc1;
    public UILabel skillDesc2;
	private int nowRoleId;
	private UpgradeUIEnum upgradeType;
	
 	void Start () { 
		UIEventListener.Get(levelUpButton.gameObject).onClick += LevelUpHandler;
		UIEventListener.Get(fullLevelButton.gameObject).onClick += FullLevelHandler;
		
		// On first activation Unity runs OnEnable before Start, so the panel is drawn there first
		// and drawn again here once the handlers are attached.
		OnShowHeroLevelInfo(upgradeType);
	} 	
	
	void OnEnable () {
		//只有当界面是打开状态的时候才会被调用到，所以不需要加判断
		OnShowHeroLevelInfo(upgradeType);
	}
	
	private void OnShowHeroLevelInfo(UpgradeUIEnum type) {
		upgradeType = type;
		nowRoleId = PlayerSession.getInstance().selectHeroId;
		
		HeroModel heroModel = ConfigContext.GetInstance().GetHeroByID(nowRoleId);	
		HeroModel playerHeromodel = PlayerSession.getInstance().GetHeroModelById(nowRoleId);
		
		// Every pip is hidden before the branches below turn the right ones on. nextLevel, nowHp
		// and nextHp must be at least as long as nowLevel. HP pips use the hero's Name as their
		// sprite name.
		for (int i = 0; i < nowLevel.Length; i++) {
			nowLevel[i].gameObject.SetActive(false);
			nextLevel[i].gameObject.SetActive(false);
			nowHp[i].gameObject.SetActive(false);
			nowHp[i].spriteName = heroModel.Name;
			
			nextHp[i].gameObject.SetActive(false);
			nextHp[i].spriteName = heroModel.Name;
		}
		
		//如果该角色被动技能超过1个，就要显示parentheses
		if (heroModel.getPassiveSkillList().Count > 1) {
			freeRelieveLabel1.gameObject.SetActive(true);
			freeRelieveLabel2.gameObject.SetActive(true);
		} else {
			freeRelieveLabel1.gameObject.SetActive(false);
			freeRelieveLabel2.gameObject.SetActive(false);
		}
		
		// Below the cap, nowLevel shows Level pips and nextLevel shows one more. At Level 2,
		// nowLevel 0-1 and nextLevel 0-2 are shown, so nextLevel must hold at least FullLv pips.
		if (playerHeromodel.Level < PlayerSession.getInstance().FullLv) {
			for (int i = 0; i < playerHeromodel.Level; i++) {
				nowLevel[i].gameObject.SetActive(true);
				nextLevel[i].gameObject.SetActive(true);
			}
			nextLevel[playerHeromodel.Level].gameObject.SetActive(true);
			
			for (int i = 0; i < playerHeromodel.HP; i++) {
				nowHp[i].gameObject.SetActive(true);
			}
			
			HeroLvModel heroLvModel1 = ConfigContext.GetInstance().GetHeroLvByLv(playerHeromodel.Level);
			// Config rows are looked up by level. The text joins the hero's skill description with
			// that level's SkillState as a percentage.
			skillDesc1.text = heroModel.getSkillDesc() + " " + heroLvModel1.SkillState + "%";
			
			HeroLvModel heroLvModel = ConfigContext.GetInstance().GetHeroLvByLv(playerHeromodel.Level+1);
			
			for (int i = 0; i < heroLvModel.HP; i++) {
				nextHp[i].gameObject.SetActive(true);
			}
			skillDesc2.text = heroModel.getSkillDesc() + " " + heroLvModel.SkillState + "%";
			
			// LvUpCost is read as two comma-separated fields. The first is an item id for the icon
			// and the second is shown as text, so "1001,50" shows item 1001's icon and 50.
			string str = heroLvModel.LvUpCost;
			string[] contentArray = str.Split(new char[]{ ',' });
			int cost = int.Parse(contentArray[0]);
			ShowLvUpCostIcon(cost);
			lvUpCostLabel.text = contentArray[1];
			
			nowLevelGrid.Reposition();
			nextLevelGrid.Reposition();
			nowHPGrid.Reposition();
			nextHPGrid.Reposition();
			levelUpButton.gameObject.SetActive(true);	
			fullLevelButton.gameObject.SetActive(true);	
			spendGameObject.SetActive(true);
		} else if (playerHeromodel.Level == PlayerSession.getInstance().FullLv) {
			for (int i = 0; i < playerHeromodel.Level; i++) {
				nowLevel[i].gameObject.SetActive(true);
				nextLevel[i].gameObject.SetActive(false);
			}
			
			for (int i = 0; i < playerHeromodel.HP; i++) {
				nowHp[i].gameObject.SetActive(true);
			}
			
			
			HeroLvModel heroLvModel1 = ConfigContext.GetInstance().GetHeroLvByLv(playerHeromodel.Level);
			skillDesc1.text = heroModel.getSkillDesc() + " " + heroLvModel1.SkillState + "%";
			skillDesc2.text = heroModel.getSkillDesc();
			
			for (int i = 0; i < heroLvModel1.HP; i++) {
				nextHp[i].gameObject.SetActive(false);
			}
			
			lvUpCostLabel.text = string.Empty;
			lvUpCostIcon.gameObject.SetActive(false);
			nowLevelGrid.Reposition();
			nowHPGrid.Reposition();
			levelUpButton.gameObject.SetActive(false);	
			fullLevelButton.gameObject.SetActive(false);	
			spendGameObject.SetActive(false);
		}
	}
	
	private void ShowLvUpCostIcon (int itemId) {
		ItemModel itemModel = ConfigContext.GetInstance().GetItemById(itemId);
		lvUpCostIcon.gameObject.SetActive(true);
		lvUpCostIcon.spriteName = itemModel.getIcon();
	}
	
	/// <summary>
	/// The hero is read from the session again rather than from the display. A level already at the
	/// cap takes the first branch, which redraws and shows alert 12006.
	/// </summary>
	private void LevelUpHandler(GameObject go) {
		MusicManager.GetInstance().PlayUIAudio(14024);
		HeroModel heroModel = PlayerSession.getInstance().GetHeroModelById(nowRoleId);	
		if (heroModel.Level >= PlayerSession.getInstance().FullLv) {
			OnShowHeroLevelInfo(upgradeType);
			
			//满级了！
			AlertTextModel atm = ConfigContext.GetInstance().GetAlertTextById(12006);		
			Alert.ShowSingle(atm.getText(), atm.getTime());
			return;	
		} else if (heroModel.Level < PlayerSession.getInstance().FullLv) {			
			HeroLvModel heroLvModel = ConfigContext.GetInstance().GetHeroLvByLv(heroModel.Level+1);
			string str = heroLvModel.LvUpCost;
			string[] contentArray = str.Split(new char[]{ ',' });
			int cost = int.Parse(contentArray[0]);
			// These two fields reach LevelPay as its itemId and cost parameters, in the same order
			// the display reads them.
			int costId = int.Parse(contentArray[1]);
			if (LevelPay(heroLvModel.LvUpType, cost, costId)) {
				// Level and HP change only after payment succeeds. HP takes the next level's
				// config value, and both are saved before the redraw.
				heroModel.Level = heroModel.Level + 1;
				heroModel.HP = heroLvModel.HP;
				
				//存储进数据库
				PlayerSession.getInstance().SaveHeroLevel(nowRoleId, heroModel.Level, heroModel.HP);
				
				OnShowHeroLevelInfo(upgradeType);
				
				//升级成功！
				if (heroModel.Level == PlayerSession.getInstance().FullLv) {
					AchievementController.getInstance().ChangeRoleFullLvAchieve(1);
					AlertTextModel atm = ConfigContext.GetInstance().GetAlertTextById(12003);		
					Alert.ShowSingle(atm.getText(), atm.getTime());
				} else {
					

					AlertTextModel atm = ConfigContext.GetInstance().GetAlertTextById(12003);		
					Alert.ShowSingle(atm.getText(), atm.getTime());
				}			
			}
		}
	}
	
	private void FullLevelHandler(GameObject go) {
		MusicManager.GetInstance().PlayUIAudio(14024);
		
		BuyAndRechargeUtil.FullLvUp(UpgradeUIEnum.Main);
	}
	
	/// <summary>
	/// Returns true only when payment is settled here. For Coin, if the owned count covers cost, it
	/// is lowered through a negative delta and the wealth display is told to refresh. Otherwise
	/// recharge 6004 opens for the gold coin item, 6002 for the diamond item and nothing for other
	/// items. SMS returns true without charging.
	/// </summary>
	private bool LevelPay(HeroLvUpEnum payType, int itemId, int cost) {
		bool result = false;
		switch (payType)
		{
			case HeroLvUpEnum.Coin:
				int count = PlayerSession.getInstance().GetItemModelById(itemId).getCount();
				if (count >= cost) {
					PlayerSession.getInstance().SaveItemCount(itemId, -cost);
					NotifyUtil.SendNotifyToUI(GamePlayPanelEnum.OnShowTotalWealth, null);
					result = true;
				} else {        //弹出充值框
					if (itemId == PlayerSession.getInstance().GoldCoinItemId) {										
						RechargeModel goldCoinRecharge = ConfigContext.GetInstance().GetRechargeById(6004);
						BuyAndRechargeUtil.Recharge(goldCoinRecharge, false);
					} else if (itemId == PlayerSession.getInstance().DiamondItemId) {
						RechargeModel diamondRecharge = ConfigContext.GetInstance().GetRechargeById(6002);
						BuyAndRechargeUtil.Recharge(diamondRecharge, false);
					}
				}
				break;
				
			case HeroLvUpEnum.SMS:
				result = true;
				break;
			case HeroLvUpEnum.None:
				break;
			default:break;
		}
		return result;
	}
}
