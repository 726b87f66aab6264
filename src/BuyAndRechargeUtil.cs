/*
 * Routes in-game purchases and unlocks through the player's stored item counts, falling back to
 * SMS billing through AndroidSDKManager or to recharge prompts when the balance falls short. Entry
 * methods such as Buy, UnlockClothes, FullLvUp, SMSBuyItemGift, RandomLuckDrawPrize and
 * SaveGiftCode read config from ConfigContext and change PlayerSession through SaveItem and the
 * session's save methods. They then refresh MainMenuPanel and the popup controllers when those
 * exist. SMS requests are asynchronous: each passes a success method, a fail method and an id that
 * comes back as the callback argument. Static delegate fields carry one-shot UI callbacks across
 * that gap; entry methods set them, and callbacks invoke them and then null them.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class BuyAndRechargeUtil
{
	public enum RechargeType
	{
		RMB,
		SMS
	}
	
	public enum ItemSaleType
	{
		Gold,
		Diamond,
		RMB,
		SMS
	}
	
	/// <summary>
	/// Close callback set by UnlockClothes. SaveUnlockHeroClothes or SMSUnlockHeroFail invokes it
	/// with the clothes id and then nulls it, so each value set fires at most once.
	/// </summary>
	public delegate void DoClosePopFuc(int id);
	public static DoClosePopFuc myDoClosePopFuc = null;
	/// <summary>
	/// Retry callback set by UnlockClothes and Buy before a recharge. RechargeSuccess invokes and
	/// clears it, while RechargeFail and ResetDelegate only clear it, so it runs only after a
	/// successful recharge.
	/// </summary>
	public delegate void DoSMSSuccessOnceAgainPopFuc();
	public static DoSMSSuccessOnceAgainPopFuc myDoSMSSuccessOnceAgainPopFuc;

	/// <summary>
	/// Completion callback for the FullLvUp overload that takes one; SMSFullLvSuccess invokes and
	/// clears it.
	/// </summary>
	public delegate void OneKeyFullLvFinish();
	public static OneKeyFullLvFinish oneKeyFullLvFinish;

	/// <summary>
	/// Counts one purchase toward the ItemBuyType daily quest, choosing the quest subtype from the
	/// shop item's type; Mix and any unlisted type count toward nothing.
	/// </summary>
	public static void SaveBuyItemAchieve(ShopModel tm)
	{
		switch (tm.Type)
		{
			case ShopTypeEnum.Mix:
				break;
			case ShopTypeEnum.Wing:
				DailyQuestController.GetInstance().DoDailyQuest(DailyQuestType.ItemBuyType, DailyQuestType.ItemBuyType_FeiXingQi, 1);
				break;
			case ShopTypeEnum.Manget:
				DailyQuestController.GetInstance().DoDailyQuest(DailyQuestType.ItemBuyType,DailyQuestType.ItemBuyType_XiChenQi, 1);
				break;
			case ShopTypeEnum.Shield:
                 DailyQuestController.GetInstance().DoDailyQuest(DailyQuestType.ItemBuyType, DailyQuestType.ItemBuyType_HuDun, 1);
				break;
			case ShopTypeEnum.DoubleGoldCoin:
                DailyQuestController.GetInstance().DoDailyQuest(DailyQuestType.ItemBuyType, DailyQuestType.ItemBuyType_ShuangBeiXingXing, 1);
				break;
			default:
				break;
		}
	}
	
	//项目中所有短代充值统一用这个Recharge接口，方便屏蔽支付
	public static void Recharge(RechargeModel rm, bool isStore)
	{
		// A true flag goes straight to SMS billing. A false flag is re-evaluated from collection
		// entry 49001: a getCondiction1() of 1 keeps the recharge prompt, and any other value
		// switches to SMS billing. With a null list, or no 49001 entry, false stays false.
		if (isStore)
		{
		}
		//首先要判断是否有收集当前购买的收集物
		else if (PlayerSession.getInstance().GetCustomList() != null)
		{

			List<CustomModel> customList = PlayerSession.getInstance().GetCustomList();
			for (int i = 0; i < customList.Count; i++)
			{
				// If 49001 appears more than once, the last match decides.
				if (customList[i].getId() == 49001)
				{
					//这个条件是判断是否能够弹出短代
					if (customList[i].getCondiction1() == 1)
					{
						isStore = false;

					}
					else
					{
						isStore = true;
					}
				}
			}

		}
		// Example: Recharge(rm, false) where entry 49001 has condition 0 ends here, billing
		// rm.SMSNum by SMS and passing rm.Id back to RechargeSuccess or RechargeFail.
		if (isStore)
		{
			//商城购买的时候
			AndroidSDKManager.GetInstance().SMSBuyItems(rm.SMSNum.ToString(), new AndroidSDKManager.BuyItemSuccessDelegate(RechargeSuccess),
			new AndroidSDKManager.BuyItemFailDelegate(RechargeFail), rm.Id);
		}
		else//超出上限则弹出充值界面
		{
			// The two popup controllers are checked independently, so if both exist each shows the
			// recharge prompt.
			if (PopViewCloseControl.GetInstance()!=null)
			{
				PopViewCloseControl.GetInstance().ShowRechargeTips(rm);
			}
			if (PopViewGamePlayControl.getInstance()!=null)
			{
				PopViewGamePlayControl.getInstance().ShowRechargeTips(rm);
			}

		}
	}
	
	//Recharge 成功 回调
	public static void RechargeSuccess(int id)
	{

		// Receives the RechargeModel id that Recharge passed to SMSBuyItems; statistics are
		// recorded before the model is looked up.
		DataEyeEvent.GetInstance().RechargeStatistics(id);

		// A positive IsDuanDaiBuyItem restarts the gameplay countdown. Resetting it to 0 means
		// only the first callback after the flag was set restarts it.
		if (PlayerSession.getInstance().IsDuanDaiBuyItem > 0)
		{
			PopViewGamePlayControl.getInstance().StartCountDownTime();//短代 充值的时候捕捉到充值成功的回调 之后的东西在这里写
			PlayerSession.getInstance().IsDuanDaiBuyItem = 0;
		}
		RechargeModel model = ConfigContext.GetInstance().GetRechargeById(id);

		// Credits model.ItemNum of model.ItemId; for example, a model with ItemNum 100 adds 100 to
		// that item's count.
		SaveItem(model.ItemId, model.ItemNum);

		AlertTextModel atm = ConfigContext.GetInstance().GetAlertTextById(12007);
		Alert.ShowSingle(atm.getText(), atm.getTime());

		if (MainMenuPanel.main != null)
		{
			MainMenuPanel.main.OnShowTotalWealth();
		}
		
		//服务器上传
		String time = ConvertDateTimeInt(System.DateTime.Now).ToString();
		// The SMS code is uploaded as the price, with the current Unix-second timestamp as a
		// string and status 1 for success; RechargeFail uploads 0.
		int price = model.SMSNum;
		LoadingController.Instance.UpLoadRecharge(price, time, 1);
		//登出
		LoadingController.Instance.LogOut();

		// The retry callback runs last, after the goods are credited and the wealth display
		// refreshed, and is cleared so it runs once.
		if (myDoSMSSuccessOnceAgainPopFuc != null)//当再次弹出 话费不足点的弹出框
		{
			myDoSMSSuccessOnceAgainPopFuc();
			myDoSMSSuccessOnceAgainPopFuc = null;
		}




	}
	

	//只要是调用了UnlockClothes方法则在购买成功(无论是用户主动购买还是IAP超上限自动购买)需要把myDoSMSSuccessOnceAgainPopFuc置空
	public static void ResetDelegate()
	{
		// Drops any pending retry callback, so a later RechargeSuccess will not run it.
		myDoSMSSuccessOnceAgainPopFuc = null;
	}
	//Recharge 失败 回调
	public static void RechargeFail(int id)
	{
		// Clearing the retry callback first means a failed recharge never triggers the retried
		// purchase.
		myDoSMSSuccessOnceAgainPopFuc = null;

		//关闭计时弹出框
		if (PlayerSession.getInstance().IsDuanDaiBuyItem > 0)
		{
			PopViewGamePlayControl.getInstance().StartCountDownTime();
			PlayerSession.getInstance().IsDuanDaiBuyItem = 0;
		}
		// isBuyItem is cleared on failure; RechargeSuccess leaves it untouched.
		if (PlayerSession.getInstance().isBuyItem)
		{
			PlayerSession.getInstance().isBuyItem = false;
		}


		// The model is looked up only for its SMSNum, which is uploaded as the price with status
		// 0.
		RechargeModel model = ConfigContext.GetInstance().GetRechargeById(id);
		AlertTextModel atm = ConfigContext.GetInstance().GetAlertTextById(12008);
		Alert.ShowSingle(atm.getText(), atm.getTime());

		String time = ConvertDateTimeInt(System.DateTime.Now).ToString();
		int price = model.SMSNum;
		LoadingController.Instance.UpLoadRecharge(price, time, 0);
		//登出
		LoadingController.Instance.LogOut();
	}
	
	public static int ConvertDateTimeInt(System.DateTime time)
	{
		// Returns whole seconds since 1970-01-01 UTC. The epoch has unspecified kind, so
		// ToLocalTime treats it as UTC and shifts it to local time before it is subtracted from
		// the local argument. Example: a local time one hour after that shifted start gives 3600.
		TimeZone tz = TimeZone.CurrentTimeZone;
		System.DateTime start = tz.ToLocalTime(new System.DateTime(1970, 1, 1));
		// The cast truncates fractional seconds.
		return (int)(time - start).TotalSeconds;
	}
	
	//签到
	public static void SaveSignInReward(SignInModel model)
	{
		// Credits the sign-in prize's item id and count through SaveItem.
		int itemId = model.getPrizeItemId();

		int itemCount = model.getPrizeItemCount();
		SaveItem(itemId, itemCount);
		
		if (MainMenuPanel.main != null)
		{
			MainMenuPanel.main.OnShowTotalWealth();
		}
	}

	
	//接口 用于存储消费 或者 增加物品
	public static void SaveItem(int itemId, int cost)
	{
			// Item-count changes in this class go through here, and the main menu's wealth display
			// is refreshed when it is open. Callers pass a negative amount to spend, as Buy and
			// UnlockClothes do after checking the balance.
			PlayerSession.getInstance().SaveItemCount(itemId, cost);
            if (MainMenuPanel.main != null)
            {
                MainMenuPanel.main.OnShowTotalWealth();
            }
	}
	
	//解锁英雄皮肤
	public static void UnlockClothes(int clothesId, DoClosePopFuc function, DoSMSSuccessOnceAgainPopFuc onceAgain)
	{
		// Both callbacks are replaced on every call. If the unlock is paid from the balance, the
		// retry callback stays pending until RechargeSuccess, RechargeFail or ResetDelegate.
		myDoClosePopFuc = null;
		myDoClosePopFuc = function;
		myDoSMSSuccessOnceAgainPopFuc = null;
		myDoSMSSuccessOnceAgainPopFuc = onceAgain;

		ClothesModel clothesModel = ConfigContext.GetInstance().GetClothesModelById(clothesId);

		// The cost string is either alternatives such as "itemId,value;itemId,value", where the
		// first affordable entry is charged, or a single "itemId,value". A separator counts only
		// when found past index 0; a string with neither skips to the SMS fallback.
		string unlockCost = clothesModel.getUnlockCostStr();
		int diamondCount = 0;
		//金币or钻石二选一解锁
		if (unlockCost.IndexOf(';') > 0)
		{
			string[] columns =  unlockCost.Split(';');
			
			// Entries are tried in order, and the first affordable one is charged and returns.
			// Example: "A,5000;B,20" with 3000 of A and 10 of B affords neither; if A and B are
			// the gold and diamond ids, the shortfall becomes 2000 and then 10, so the last short
			// currency entry wins.
			for (int i = 0; i < columns.Length; i++)
			{
				string[] rows = columns[i].Split(',');
				int costItemId = int.Parse(rows[0]);
				int costItemValue = int.Parse(rows[1]);
				
				int count = PlayerSession.getInstance().GetItemModelById(costItemId).getCount();
				
				if (count >= costItemValue)
				{
					// The cost is spent before unlocking. SaveUnlockHeroClothes already invokes
					// and clears myDoClosePopFuc, so the check below finds it null.
					SaveItem(costItemId, -costItemValue);
					SaveUnlockHeroClothes(clothesModel);
					
					if (MainMenuPanel.main != null)
					{
						MainMenuPanel.main.OnShowTotalWealth();
					}
					
					//服务器上传
					LoadingController.Instance.LogOut();

					if (myDoClosePopFuc != null)
					{
						myDoClosePopFuc(clothesId);
						myDoClosePopFuc = null;
					}

					//数据统计
					if (clothesModel.getClotheOwner() == MyParameter.xyyHeroId)
					{
						// Statistics are logged only when the owner matches one of the six hero
						// ids in MyParameter, with DaoJu as the condition; other owners log
						// nothing.
						DataEyeEvent.GetInstance().UnClockConditionDistribute(HeroTypeEnum.XYY, UnlockConditionEnum.DaoJu);
						DataEyeEvent.GetInstance().UnClockHero(HeroTypeEnum.XYY);
					}
					if (clothesModel.getClotheOwner() == MyParameter.myyHeroId)
					{
						DataEyeEvent.GetInstance().UnClockConditionDistribute(HeroTypeEnum.MYY, UnlockConditionEnum.DaoJu);
						DataEyeEvent.GetInstance().UnClockHero(HeroTypeEnum.MYY);
					}
					if (clothesModel.getClotheOwner() == MyParameter.xhhHeroId)
					{
						DataEyeEvent.GetInstance().UnClockConditionDistribute(HeroTypeEnum.XHH, UnlockConditionEnum.DaoJu);
						DataEyeEvent.GetInstance().UnClockHero(HeroTypeEnum.XHH);
					}
					if (clothesModel.getClotheOwner() == MyParameter.lyyHeroId)
					{
						DataEyeEvent.GetInstance().UnClockConditionDistribute(HeroTypeEnum.LYY, UnlockConditionEnum.DaoJu);
						DataEyeEvent.GetInstance().UnClockHero(HeroTypeEnum.LYY);
					}
					if (clothesModel.getClotheOwner() == MyParameter.fyyHeroId)
					{
						DataEyeEvent.GetInstance().UnClockConditionDistribute(HeroTypeEnum.FYY, UnlockConditionEnum.DaoJu);
						DataEyeEvent.GetInstance().UnClockHero(HeroTypeEnum.FYY);
					}
					if (clothesModel.getClotheOwner() == MyParameter.xxxHeroId)
					{
						DataEyeEvent.GetInstance().UnClockConditionDistribute(HeroTypeEnum.XXX, UnlockConditionEnum.DaoJu);
						DataEyeEvent.GetInstance().UnClockHero(HeroTypeEnum.XXX);
					}
					return;
				}
				else
				{
					//记录 使用短代 应该充值的钱数
					if (costItemId == PlayerSession.getInstance().DiamondItemId || costItemId == PlayerSession.getInstance().GoldCoinItemId)
					{
						// Only gold or diamond shortfalls are kept, because the fallback branches
						// below top up those two items; a shortfall in any other item leaves
						// diamondCount unchanged.
						diamondCount = costItemValue - count;
					}
				}
			}
		}
		//价格定死的解锁方式
		else if (unlockCost.IndexOf(',') > 0)
		{
			// The single-entry form follows the same rule: it is paid if affordable, and otherwise
			// a gold or diamond shortfall is recorded.
			string[] items =  unlockCost.Split(',');
			int costItemId = int.Parse(items[0]);
			int costItemValue = int.Parse(items[1]);
			
			int count = PlayerSession.getInstance().GetItemModelById(costItemId).getCount();
			
			if (count >= costItemValue)
			{
				SaveItem(costItemId, -costItemValue);
				SaveUnlockHeroClothes(clothesModel);

				if (MainMenuPanel.main != null)
				{
					MainMenuPanel.main.OnShowTotalWealth();
				}
				//服务器上传
				LoadingController.Instance.LogOut();
				if (myDoClosePopFuc != null)
				{
					myDoClosePopFuc(clothesId);
					myDoClosePopFuc = null;
				}


				//数据统计
				if (clothesModel.getClotheOwner() == MyParameter.xyyHeroId)
				{
					DataEyeEvent.GetInstance().UnClockConditionDistribute(HeroTypeEnum.XYY, UnlockConditionEnum.DaoJu);
					DataEyeEvent.GetInstance().UnClockHero(HeroTypeEnum.XYY);
				}
				if (clothesModel.getClotheOwner() == MyParameter.myyHeroId)
				{
					DataEyeEvent.GetInstance().UnClockConditionDistribute(HeroTypeEnum.MYY, UnlockConditionEnum.DaoJu);
					DataEyeEvent.GetInstance().UnClockHero(HeroTypeEnum.MYY);
				}
				if (clothesModel.getClotheOwner() == MyParameter.xhhHeroId)
				{
					DataEyeEvent.GetInstance().UnClockConditionDistribute(HeroTypeEnum.XHH, UnlockConditionEnum.DaoJu);
					DataEyeEvent.GetInstance().UnClockHero(HeroTypeEnum.XHH);
				}
				if (clothesModel.getClotheOwner() == MyParameter.lyyHeroId)
				{
					DataEyeEvent.GetInstance().UnClockConditionDistribute(HeroTypeEnum.LYY, UnlockConditionEnum.DaoJu);
					DataEyeEvent.GetInstance().UnClockHero(HeroTypeEnum.LYY);
				}
				if (clothesModel.getClotheOwner() == MyParameter.fyyHeroId)
				{
					DataEyeEvent.GetInstance().UnClockConditionDistribute(HeroTypeEnum.FYY, UnlockConditionEnum.DaoJu);
					DataEyeEvent.GetInstance().UnClockHero(HeroTypeEnum.FYY);
				}
				if (clothesModel.getClotheOwner() == MyParameter.xxxHeroId)
				{
					DataEyeEvent.GetInstance().UnClockConditionDistribute(HeroTypeEnum.XXX, UnlockConditionEnum.DaoJu);
					DataEyeEvent.GetInstance().UnClockHero(HeroTypeEnum.XXX);
				}
				return;
			}
			else
			{
				//记录 使用短代 应该充值的钱数
				if (costItemId == PlayerSession.getInstance().DiamondItemId || costItemId == PlayerSession.getInstance().GoldCoinItemId)
				{
					diamondCount = costItemValue - count;
				}
			}
		}
		
		//SMS 解锁方式
		if (clothesModel.getUnLockSMSId() != 0 && clothesModel.getUnLockSMSId() != 1
		    && clothesModel.getUnLockSMSId() != 2 && clothesModel.getUnLockSMSId() != 3)
		{
			// Reached only when nothing was paid. getUnLockSMSId picks the fallback: 0 shows alert
			// 12004, 1 tops up gold, 2 or 3 top up diamonds, and any other value is billed
			// directly as the SMS code, with the clothes id returned to the callbacks.
			AndroidSDKManager.GetInstance().SMSBuyItems(clothesModel.getUnLockSMSId().ToString(), new AndroidSDKManager.BuyItemSuccessDelegate(SMSUnlockHeroSuccess),
			                                            new AndroidSDKManager.BuyItemFailDelegate(SMSUnlockHeroFail), clothesId);
		}
		//金币自动跳充值界面
		else if (clothesModel.getUnLockSMSId() == 1)
		{
			// With no recorded gold shortfall, the request defaults to 50000; otherwise the
			// shortfall, such as 2000, is passed to GetFirstCanBuyRechargeModel.
			if (diamondCount == 0)
			{
				diamondCount = 50000;
			}
			RechargeModel rm = ConfigContext.GetInstance().GetFirstCanBuyRechargeModel(PlayerSession.getInstance().GoldCoinItemId, diamondCount);
			Recharge(rm, false);
		} 
		//钻石自动跳充值界面
		else if (clothesModel.getUnLockSMSId() == 2 || clothesModel.getUnLockSMSId() == 3)
		{
			if (diamondCount == 0)
			{
				// Diamonds use the same logic, with 50 when no diamond shortfall was recorded.
				diamondCount = 50;
			}
			RechargeModel rm = ConfigContext.GetInstance().GetFirstCanBuyRechargeModel(PlayerSession.getInstance().DiamondItemId, diamondCount);
			Recharge(rm, false);
		} 
		else
		{
			AlertTextModel atm = ConfigContext.GetInstance().GetAlertTextById(12004);
			Alert.ShowSingle(atm.getText(), atm.getTime());
		}
	}
	
	//解锁英雄皮肤 SMS回调成功
	public static void SMSUnlockHeroSuccess(int clothesId)
	{
		// Unlocks without any balance change. SaveGiftCode and BuyMYYSuccess also call this to
		// grant clothes, and each call uploads a recharge record.
		ClothesModel clothesModel = ConfigContext.GetInstance().GetClothesModelById(clothesId);
		SaveUnlockHeroClothes(clothesModel);
		
		//服务器上传
		String time = ConvertDateTimeInt(System.DateTime.Now).ToString();
		// The clothes' SMS code is uploaded as the price.
		int price = clothesModel.getUnLockSMSId();
		LoadingController.Instance.UpLoadRecharge(price, time, 1);
		LoadingController.Instance.LogOut();
		
		//数据统计
		if (clothesModel.getClotheOwner() == MyParameter.xyyHeroId)
		{
			// Uses the same owner-to-hero statistics as UnlockClothes, but with DuanDai as the
			// unlock condition.
			DataEyeEvent.GetInstance().UnClockConditionDistribute(HeroTypeEnum.XYY, UnlockConditionEnum.DuanDai);
			DataEyeEvent.GetInstance().UnClockHero(HeroTypeEnum.XYY);
		}
		if (clothesModel.getClotheOwner() == MyParameter.myyHeroId)
		{
			DataEyeEvent.GetInstance().UnClockConditionDistribute(HeroTypeEnum.MYY, UnlockConditionEnum.DuanDai);
			DataEyeEvent.GetInstance().UnClockHero(HeroTypeEnum.MYY);
		}
		if (clothesModel.getClotheOwner() == MyParameter.xhhHeroId)
		{
			DataEyeEvent.GetInstance().UnClockConditionDistribute(HeroTypeEnum.XHH, UnlockConditionEnum.DuanDai);
			DataEyeEvent.GetInstance().UnClockHero(HeroTypeEnum.XHH);
		}
		if (clothesModel.getClotheOwner() == MyParameter.lyyHeroId)
		{
			DataEyeEvent.GetInstance().UnClockConditionDistribute(HeroTypeEnum.LYY, UnlockConditionEnum.DuanDai);
			DataEyeEvent.GetInstance().UnClockHero(HeroTypeEnum.LYY);
		}
		if (clothesModel.getClotheOwner() == MyParameter.fyyHeroId)
		{
			DataEyeEvent.GetInstance().UnClockConditionDistribute(HeroTypeEnum.FYY, UnlockConditionEnum.DuanDai);
			DataEyeEvent.GetInstance().UnClockHero(HeroTypeEnum.FYY);
		}
		if (clothesModel.getClotheOwner() == MyParameter.xxxHeroId)
		{
			DataEyeEvent.GetInstance().UnClockConditionDistribute(HeroTypeEnum.XXX, UnlockConditionEnum.DuanDai);
			DataEyeEvent.GetInstance().UnClockHero(HeroTypeEnum.XXX);
		}
	}

	//解锁英雄皮肤 SMS回调失败
	public static void SMSUnlockHeroFail(int clothesId)
	{
		ClothesModel clothesModel = ConfigContext.GetInstance().GetClothesModelById(clothesId);
		// Only closes the unlock popup and counts a cancel for the owner's hero; nothing is
		// uploaded.
		if (myDoClosePopFuc != null)
		{
			myDoClosePopFuc(clothesId);
			myDoClosePopFuc = null;
		}

		if (clothesModel.getClotheOwner() == MyParameter.xyyHeroId)
		{
			DataEyeEvent.GetInstance().EachRoleClickUnclockButtonAndCansoleButtonPlayerCount(HeroTypeEnum.XYY);
		}
		if (clothesModel.getClotheOwner() == MyParameter.myyHeroId)
		{
			DataEyeEvent.GetInstance().EachRoleClickUnclockButtonAndCansoleButtonPlayerCount(HeroTypeEnum.MYY);
		}
		if (clothesModel.getClotheOwner() == MyParameter.xhhHeroId)
		{
			DataEyeEvent.GetInstance().EachRoleClickUnclockButtonAndCansoleButtonPlayerCount(HeroTypeEnum.XHH);
		}
		if (clothesModel.getClotheOwner() == MyParameter.lyyHeroId)
		{
			DataEyeEvent.GetInstance().EachRoleClickUnclockButtonAndCansoleButtonPlayerCount(HeroTypeEnum.LYY);
		}
		if (clothesModel.getClotheOwner() == MyParameter.fyyHeroId)
		{
			DataEyeEvent.GetInstance().EachRoleClickUnclockButtonAndCansoleButtonPlayerCount(HeroTypeEnum.FYY);
		}
		if (clothesModel.getClotheOwner() == MyParameter.xxxHeroId)
		{
			DataEyeEvent.GetInstance().EachRoleClickUnclockButtonAndCansoleButtonPlayerCount(HeroTypeEnum.XXX);
		}
	}
	
	//收集物解锁 恭喜解锁每个英雄
	public static void CustomHeroUnclock(int customId)
	{
		// Returns early when GetCustomDataIsFinished yields -1; any other value goes on to the
		// clothes count.
		if (PlayerSession.getInstance().GetCustomDataIsFinished(customId) == -1)
		{
			//数量收集中的
			return;
		}
		List<ClothesModel> cml = ConfigContext.GetInstance().GetClothesList();
		int countTotal = 0;
		int countUnLock = 0;
		// Counts the clothes tied to this collection id and how many the player has unlocked.
		// Example: three tied and three unlocked marks the collection finished; two of three does
		// nothing, and none tied marks nothing.
		for (int i = 0; i < cml.Count; i++)
		{
			if (cml[i].getCustomId() == customId)
			{
				countTotal++;
				if (PlayerSession.getInstance().GetClothesIsUnclock(cml[i].Id))
				{
					countUnLock++;
				}
			}
		}
		
		//如果说解锁了当前所有人物则 做完成标志
		if (countTotal > 0 && countUnLock > 0 && countTotal == countUnLock)
		{
			PlayerSession.getInstance().saveCustomData_Finished(customId);
		}
	}
	
	//解锁皮肤提示 
	public static void SaveUnlockHeroClothes(ClothesModel clothesModel)
	{
		// The close callback fires and is cleared before the unlock is saved.
		if (myDoClosePopFuc != null)
		{
			myDoClosePopFuc(clothesModel.Id);
			myDoClosePopFuc = null;
		}

		//存储解锁的皮肤
		PlayerSession.getInstance().SaveClothesIsUnlock(clothesModel.Id);

		//如果解锁的是这个人的默认皮肤 则代表解锁这个人
		if (clothesModel.getIsMoRen() == 0)
		{
			// When getIsMoRen() returns 0, the owner hero is also unlocked and the main menu shows
			// its unlock panel.
			PlayerSession.getInstance().SaveHeroUnlockInfoById(clothesModel.getClotheOwner());
			//跳出面板
			if (MainMenuPanel.main != null)
			{
				MainMenuPanel.main.ShowLockHero();
			}
		}
		
		//刷新主界面 英雄血条信息
		if (MainMenuPanel.main != null)
		{
			MainMenuPanel.main.OnShowHeroInfo();
			MainMenuPanel.main.HideHeroLock(clothesModel.getClotheOwner().ToString());
		}
		
		// Whichever popup controller exists shows the success popup, and ShowUnlockHeroSuccess is
		// filled with this clothes' data either way.
		if (PopViewCloseControl.GetInstance() != null)
		{
			PopViewCloseControl.GetInstance().ShowPop(MenuPopEnum.ShowHeroUnlcokSuccess);
			ShowUnlockHeroSuccess.GetInstance().ChangeUIInfo(clothesModel);
		}
		
		if (PopViewGamePlayControl.getInstance() != null)
		{
			PopViewGamePlayControl.getInstance().ShowUnlockHeroSuccessPop();
			ShowUnlockHeroSuccess.GetInstance().ChangeUIInfo(clothesModel);
		}
		
		//是否收集集齐
		CustomHeroUnclock(49022);
		// Every unlock rechecks these two collection ids, because unlocking one clothes item can
		// complete either.
		CustomHeroUnclock(49021);
		
		//调用GA 统计接口
		DataEyeEvent.GetInstance().UnLockClothes(clothesModel.getClothesName());

		//界面上存在 解锁按钮的地方 需要刷新
		if (ChangeClothesController.getInstance() != null)
		{
			ChangeClothesController.getInstance().UpdateClothesIcon();
		}
	}
	
	//只做购买物品 不加入上下文
	//购买道具
	public static bool Buy(int priceId, int price, DoSMSSuccessOnceAgainPopFuc function)
	{
		// Returns true and spends from the balance when it covers the price. Otherwise it stores
		// the retry callback, starts a recharge for the shortfall and returns false, so callers
		// must not grant goods on false.
		ItemModel im = PlayerSession.getInstance().GetItemModelById(priceId);
		
		if (im.getCount() >= price)
		{
			SaveItem(priceId, -price);
			
			if (MainMenuPanel.main != null)
			{
				MainMenuPanel.main.OnShowTotalWealth();
			}

			return true;
		}

		myDoSMSSuccessOnceAgainPopFuc = null;
		myDoSMSSuccessOnceAgainPopFuc = function;

		// Example: a price of 100 with 30 in stock asks for a recharge model for 70 of item
		// priceId.
		int diamondCount = price - im.getCount();
		RechargeModel rm = ConfigContext.GetInstance().GetFirstCanBuyRechargeModel(priceId, diamondCount);
		
		Recharge(rm, false);
		return false;
	}

	
	//一键满级
	
	public static void FullLvUp(UpgradeUIEnum upgradeType)
	{
		// Both overloads act on the selected hero and pass its id through SMS billing, so
		// SMSFullLvSuccess levels that hero even if the selection changes meanwhile.
		int roleId = PlayerSession.getInstance().selectHeroId;
		HeroModel hm = PlayerSession.getInstance().GetHeroModelById(roleId);
		
		//等级已经满级
		if (hm.Level >= PlayerSession.getInstance().FullLv)
		{
			// Only the Hero upgrade UI gets a refresh notice when already at full level; every
			// type shows alert 12006.
			if (upgradeType == UpgradeUIEnum.Hero)
			{
				NotifyUtil.SendNotifyToUI(GamePlayPanelEnum.OnShowHeroLevelInfo, upgradeType);
			}
			AlertTextModel atm = ConfigContext.GetInstance().GetAlertTextById(12006);
			Alert.ShowSingle(atm.getText(), atm.getTime());
		}
		else if (hm.Level < PlayerSession.getInstance().FullLv)
		{	
			AndroidSDKManager.GetInstance().SMSBuyItems(SMSItemType.FULL_LEVEL, new AndroidSDKManager.BuyItemSuccessDelegate(SMSFullLvSuccess), new AndroidSDKManager.BuyItemFailDelegate(SMSFullLvFail), roleId);
		}
	}

	//一键满级 第二个参数用于回调
	public static void FullLvUp(OneKeyFullLvFinish oneKeyFullLvFinishFuc)
	{
		// The callback is stored before the level check, so when the hero is already at full level
		// it stays pending and runs on the next SMSFullLvSuccess.
		oneKeyFullLvFinish = oneKeyFullLvFinishFuc;

		int roleId = PlayerSession.getInstance().selectHeroId;
		HeroModel hm = PlayerSession.getInstance().GetHeroModelById(roleId);

		//等级已经满级
		if (hm.Level >= PlayerSession.getInstance().FullLv)
		{
			AlertTextModel atm = ConfigContext.GetInstance().GetAlertTextById(12006);
			Alert.ShowSingle(atm.getText(), atm.getTime());
		}
		else if (hm.Level < PlayerSession.getInstance().FullLv)
		{	
			AndroidSDKManager.GetInstance().SMSBuyItems(SMSItemType.FULL_LEVEL, new AndroidSDKManager.BuyItemSuccessDelegate(SMSFullLvSuccess), new AndroidSDKManager.BuyItemFailDelegate(SMSFullLvFail), roleId);
		}
	}
	
	
	//一键满级 短代回调方法 成功
	public static void SMSFullLvSuccess(int nowRoleId)
	{
		HeroModel hm = PlayerSession.getInstance().GetHeroModelById(nowRoleId);
		ClothesModel cm= ConfigContext.GetInstance().GetClothesModelById(hm.NowSelectClothesId);
		
		// Level and HP come from the config row for FullLv. That row's LvUpCost must hold two
		// comma-separated integers, or int.Parse throws before anything is saved.
		HeroLvModel hlm = ConfigContext.GetInstance().GetHeroLvByLv(PlayerSession.getInstance().FullLv);
		string LvUpCost = hlm.LvUpCost;//运用 [满级的升级花费] 作为满级后的金额花费 保证满级后 点一键满级无需支付
		string[] LvUpCostStr = LvUpCost.Split(',');
		int goldCount = int.Parse(LvUpCostStr[0]);
		int diamondCount = int.Parse(LvUpCostStr[1]);
		
		// Updates the session's hero model in place, then persists its level and HP.
		hm.Level = PlayerSession.getInstance().FullLv;
		hm.HP = hlm.HP;
		
		PlayerSession.getInstance().SaveHeroLevel(nowRoleId, hm.Level, hm.HP);
		
		//通知界面刷新
		if (MainMenuPanel.main != null)
		{
			MainMenuPanel.main.OnShowHeroInfo();
		}
		
		// Runs the completion callback once and clears it.
		if (oneKeyFullLvFinish != null)
		{
			oneKeyFullLvFinish();
			oneKeyFullLvFinish = null;
		}

		//记录等级成就
		AchievementController.getInstance().ChangeRoleFullLvAchieve(1);
		//登出
		LoadingController.Instance.LogOut();
		
		//服务器上传
		String time = ConvertDateTimeInt(System.DateTime.Now).ToString();
		// The SMS code string is parsed as the uploaded price, so SMSItemType.FULL_LEVEL must be
		// numeric.
		int price = (int)int.Parse(SMSItemType.FULL_LEVEL);
		LoadingController.Instance.UpLoadRecharge(price, time, 1);
		
		AlertTextModel atm = ConfigContext.GetInstance().GetAlertTextById(12003);
		Alert.ShowSingle(atm.getText(), atm.getTime());
	}
	
	//一键满级 短代回调方法 失败
	public static void SMSFullLvFail(int nowRoleId)
	{
	}
	
	//购买礼包
	public static void SMSBuyItemGift(int giftId)
	{
		// The gift id is passed through SMS billing and comes back as the callback argument.
		GiftBagModel gbm = ConfigContext.GetInstance().GetGiftBagModelById(giftId);
		AndroidSDKManager.GetInstance().SMSBuyItems(gbm.SMS.ToString(), new AndroidSDKManager.BuyItemSuccessDelegate(SMSBuyItemGiftSuccess), new AndroidSDKManager.BuyItemFailDelegate(SMSBuyItemGiftFail), giftId);
	}
	
	//购买礼包 成功
	public static void SMSBuyItemGiftSuccess(int giftId)
	{
		//从后台解析读对应栏位数量和id
		GiftBagModel gbm = ConfigContext.GetInstance().GetGiftBagModelById(giftId);
		// Goods holds "type,id[,count]" entries separated by ';'. Type 1 unlocks clothes id, type
		// 2 credits count of item id, and other types are skipped. Example: "1,X;2,Y,5" unlocks
		// clothes X and adds 5 of item Y.
		string[] gs = gbm.Goods.Split(';');
		
		for (int i = 0; i < gs.Length; i++)
		{
			string[] gsItemValue = gs[i].Split(',');
			
			//解锁皮肤
			if (int.Parse(gsItemValue[0]) == 1)
			{
				ClothesModel clothesModel = ConfigContext.GetInstance().GetClothesModelById(int.Parse(gsItemValue[1]));
				
				SaveUnlockHeroClothes(clothesModel);
			}
			
			//物品数量
			if (int.Parse(gsItemValue[0]) == 2)
			{
				SaveItem(int.Parse(gsItemValue[1]), int.Parse(gsItemValue[2]));
			}
		}
		// Gift 7005 also records its purchase flag and refreshes item counts on the gameplay
		// panel.
		if (giftId == 7005)
		{
			PlayerSession.getInstance().SaveHaveBuyZhiZunDaoJuLiBao();
			GamePlayPanelController.getInstance().UpdateItemCountInGamePlayPanel();
		}
		
		//登出
		LoadingController.Instance.LogOut();
		
		//服务器上传
		String time = ConvertDateTimeInt(System.DateTime.Now).ToString();
		int price = gbm.SMS;
		LoadingController.Instance.UpLoadRecharge(price, time, 1);
	}
	
	//购买礼包 失败
	public static void SMSBuyItemGiftFail(int giftId)
	{
		// Failure only uploads the gift's SMS code with status 0, with no alert or logout.
		GiftBagModel gbm = ConfigContext.GetInstance().GetGiftBagModelById(giftId);
		//服务器上传
		String time = ConvertDateTimeInt(System.DateTime.Now).ToString();
		int price = gbm.SMS;
		LoadingController.Instance.UpLoadRecharge(price, time, 0);
	}
	
	//抽奖
	
	private static LuckDrawFinishDelegate _luckDrawFinish;
	public delegate void LuckDrawFinishDelegate(int modelId);

	/// <summary>
	/// Write-only. Both RandomLuckDrawPrize overloads set it, then call _luckDrawFinish with the
	/// chosen model id.
	/// </summary>
	public static LuckDrawFinishDelegate LuckDrawFinish
	{
		set { _luckDrawFinish = value; }
	}
	
	public static void RandomLuckDrawPrize(LuckDrawFinishDelegate luckDrawFinishFuc)
	{
		LuckDrawFinish = luckDrawFinishFuc;

		List<LuckDrawModel> luckDrawList = ConfigContext.GetInstance().GetLuckDrawList();
		
		// Weighted pick: UnityEngine.Random.Range with int arguments excludes the upper bound, so
		// randomWeight falls in 1..totalWeight-1. The first entry whose running weight sum reaches
		// it wins. Example: weights 10, 30 and 60 with randomWeight 35 give sums 10 then 40,
		// choosing the second entry.
		int totalWeight = PlayerSession.getInstance().PlayerInfo.TotalWeight;
		int randomWeight = UnityEngine.Random.Range(1, totalWeight);
		
		LuckDrawModel resultLuckDrawModel = null;
		int currentTempWeight = 0;
		for (int i = 0; i < luckDrawList.Count; i++)
		{
			currentTempWeight = currentTempWeight + luckDrawList[i].getWeight();
			
			if (randomWeight <= currentTempWeight)
			{
				resultLuckDrawModel = luckDrawList[i];
				break;
			}
		}
		
		SaveLuckDrawItemPrize(resultLuckDrawModel.getPrize());

		_luckDrawFinish(resultLuckDrawModel.Id);
	}
	/// <summary>
	/// 带限制的奖励随机
	/// </summary>
	/// <param name="luckDrawFinishFuc"></param>
	/// <param name="isShowAlert"></param>
	public static void RandomLuckDrawPrize(LuckDrawFinishDelegate luckDrawFinishFuc, bool isShowAlert)
	{
		// Unlike the first overload, this one filters collection prizes and returns without
		// calling back when DoLuckDraw finds no entry.
		LuckDrawFinish = luckDrawFinishFuc;
		
		LuckDrawModel resultLuckDrawModel = DoLuckDraw();

		if (resultLuckDrawModel == null)
		{
			return;
		}

		string prize = resultLuckDrawModel.getPrize();
		string[] prizeStr = prize.Split(',');
		int prizeItemId = int.Parse(prizeStr[0]);
		// For the four collection item ids, the prize's clothes are found through the config
		// item's SkillId. If the player already holds the unlock amount or owns those clothes, the
		// default luck-draw model replaces the prize.
		if (prizeItemId == MyParameter.shouHuaId || prizeItemId == MyParameter.yiFuId || prizeItemId == MyParameter.weiJingId || prizeItemId == MyParameter.lingDangId)
		{
			ItemModel itemModel = PlayerSession.getInstance().GetItemModelById(prizeItemId);
			ItemModel im = ConfigContext.GetInstance().GetItemById(prizeItemId);
			ClothesModel cmLocal = PlayerSession.getInstance().GetClothesModelById(im.SkillId);
			ClothesModel cms = ConfigContext.GetInstance().GetClothesModelById(im.SkillId);
			if (itemModel.getCount() >= cms.getCollectionUnlockNum() || cmLocal.IsUnLock == 1)
			{
				resultLuckDrawModel = ConfigContext.GetInstance().GetLuckDrawModelById(MyParameter.moRenLuckDrawPrizeId);
			}
			else
			{
				AlertTextModel atm = ConfigContext.GetInstance().GetAlertTextById(12040);

				resultLuckDrawModel.ResetPrizeUseDesc();

				// The remaining count subtracts one more for the piece this draw grants. Example:
				// an unlock amount of 10 with 6 held shows 3.
				string str = atm.getText() + (cms.getCollectionUnlockNum() - itemModel.getCount()-1) + resultLuckDrawModel.getPrizeUseDesc();
				resultLuckDrawModel.setLuckDrawResetPrize(str);
			}
		}

		// The prize of the possibly replaced model is credited, and that model's id is reported.
		SaveLuckDrawItemPrize(resultLuckDrawModel.getPrize());
		
		_luckDrawFinish(resultLuckDrawModel.Id);
	}
	
	/// <summary>
	/// Uses the same cumulative-weight pick as the first overload, but with
	/// PlayerSession.TotalWeight. Returns null when the list is empty or the summed weights never
	/// reach the random value.
	/// </summary>
	private static LuckDrawModel DoLuckDraw()
	{
		List<LuckDrawModel> luckDrawList = ConfigContext.GetInstance().GetLuckDrawList();
		
		int totalWeight = PlayerSession.getInstance().TotalWeight;
		int randomWeight = UnityEngine.Random.Range(1, totalWeight);
		
		LuckDrawModel resultLuckDrawModel = null;
		int currentTempWeight = 0;
		for (int i = 0; i < luckDrawList.Count; i++)
		{
			currentTempWeight = currentTempWeight + luckDrawList[i].getWeight();
			
			if (randomWeight <= currentTempWeight)
			{
				resultLuckDrawModel = luckDrawList[i];
				break;
			}
		}
		
		return resultLuckDrawModel;
	}
	
	private static void SaveLuckDrawItemPrize(string prize)
	{
		// The prize must be "itemId,count"; any other shape makes parsing throw.
		string[] itemAndCount = prize.Split(',');
		int itemId = int.Parse(itemAndCount[0]);
		int itemCount = int.Parse(itemAndCount[1]);
		
		SaveItem(itemId, itemCount);

		// The item id is cast directly to the statistics enums, and the reported balance is read
		// after the credit.
		DataEyeEvent.GetInstance().ItemStatistics(ItemStatisticalWayEnum.Get, (ItemTypeStaticEnum)itemId, string.Empty, itemCount, 1, VirtualMoneyEnum.Star, ItemStatisticalReasonEnum.LuckDraw);
		DataEyeEvent.GetInstance().VirtualMonetaryProduceStatistics(VirtualGoodsSourceStatisticalTypeEnum.Produce, VirtualMoneyReason.LuckDraw, 
		                                                            (VirtualMoneyEnum)itemId, itemCount, PlayerSession.getInstance().GetItemModelById(itemId).getCount());
		DataEyeEvent.GetInstance().BoxBuyTimes();
		DailyQuestController.GetInstance().DoDailyQuest(DailyQuestType.LuckDrawType, DailyQuestType.LuckDrawType_one, 1);
		// Every draw calls SaveFinishFirstFreeLuckDrawEveryDay. Once IsFinishFreeLuckDrawEveryDay
		// reaches TipLuckDrawTimes, the luck-draw red dots are hidden.
		PlayerSession.getInstance().SaveFinishFirstFreeLuckDrawEveryDay();
		
		if (PlayerSession.getInstance().PlayerInfo.IsFinishFreeLuckDrawEveryDay >= PlayerSession.getInstance().TipLuckDrawTimes)
		{
			if (MainMenuPanel.main != null)
			{
				MainMenuPanel.main.LuckDrawRedPointOnMainMenu(false);
			}

			if (PopViewCloseControl.GetInstance() != null)
			{
				PopViewCloseControl.GetInstance().LuckDrawRedPoint(false);
			}
		}

		
		if (MainMenuPanel.main != null)
		{
			MainMenuPanel.main.OnShowTotalWealth();
			MainMenuPanel.main.OnShowHeroInfo();
		}
	}
	
	
	//保存回溯消息 
	public static void SaveGiftCode(string key, int value)
	{
		//获取礼品码ID
		GiftCodeModel gcm = ConfigContext.GetInstance().GetGiftCodeByCode(key);
		
		// Unknown codes do nothing. Type 1 adds value of the item. Type 2 ignores value and
		// unlocks the clothes through SMSUnlockHeroSuccess only if they are still locked, which
		// also uploads a recharge record and logs SMS unlock statistics.
		if (gcm != null)
		{
			switch (gcm.getItemType())
			{
			case 1:
				{
					//获取礼品码对应的值 1物品,2皮肤
					//存储物品数量
					SaveItem(gcm.getItemOrClothesId(), value);
				}
				break;
			case 2:
				{
					ClothesModel cm = PlayerSession.getInstance().GetClothesModelById(gcm.getItemOrClothesId());
					
					if (cm.IsUnLock == 0)
					{
						//将对应id的皮肤解除  直接调用收听冲值成功的方法
						SMSUnlockHeroSuccess(gcm.getItemOrClothesId());
					}
				}
				break;
			default:
				break;
			}
		}
	}
	/// <summary>
	/// 购买美木良子大礼包
	/// </summary>
	public static void BuyMYYDaLiBao()
	{
		// Bills the SMSItemType.MYY_BAG code with id 0; the callbacks ignore the id they receive.
		AndroidSDKManager.GetInstance().SMSBuyItems(SMSItemType.MYY_BAG, new AndroidSDKManager.BuyItemSuccessDelegate(BuyMYYSuccess), new AndroidSDKManager.BuyItemFailDelegate(BuyMYYFail),0);
	}

	/// <summary>
	/// 美木良子大礼包购买成功回调
	/// </summary>
	/// <param name="giftId"></param>
	private static void BuyMYYSuccess(int giftId)
	{
		// Grants 2000 gold and 5 diamonds, logging each with the balance after the credit. It then
		// unlocks MyParameter.myyMoRenClothesId through SMSUnlockHeroSuccess, which uploads its
		// own record before this method uploads the bag's price.
		SaveItem(PlayerSession.getInstance().GoldCoinItemId,2000);
		DataEyeEvent.GetInstance().VirtualMonetaryProduceStatistics(VirtualGoodsSourceStatisticalTypeEnum.Produce,VirtualMoneyReason.LiBao,VirtualMoneyEnum.Star,
		                                                            2000,PlayerSession.getInstance().GetItemModelById(PlayerSession.getInstance().GoldCoinItemId).getCount());
		SaveItem(PlayerSession.getInstance().DiamondItemId,5);
		DataEyeEvent.GetInstance().VirtualMonetaryProduceStatistics(VirtualGoodsSourceStatisticalTypeEnum.Produce,VirtualMoneyReason.LiBao,VirtualMoneyEnum.Gem,
		                                                            5,PlayerSession.getInstance().GetItemModelById(PlayerSession.getInstance().DiamondItemId).getCount());
		SMSUnlockHeroSuccess(MyParameter.myyMoRenClothesId);

		//服务器上传
		String time = ConvertDateTimeInt(System.DateTime.Now).ToString();
		int price = int.Parse(SMSItemType.MYY_BAG);
		LoadingController.Instance.UpLoadRecharge(price, time, 1);
	}

	/// <summary>
	/// 美木良子大礼包购买失败回调
	/// </summary>
	/// <param name="giftId"></param>
	private static void BuyMYYFail(int giftId)
	{
		// A failed purchase is reported as a failed SMS unlock of the bag's clothes, which closes
		// any pending unlock popup.
		SMSUnlockHeroFail(MyParameter.myyMoRenClothesId);
	}
}
