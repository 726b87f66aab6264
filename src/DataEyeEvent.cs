/*
 * Turns game-side happenings into calls on DCVirtualCurrency, DCCoin, DCItem and DCEvent. These
 * include payments, gem and star gains and losses, item purchases, uses and pickups, boss and
 * endless-mode runs, hero unlocks and levels, and menu, gift-pack and guide actions. Most methods
 * map an enum value to a fixed Chinese label and pass that label on, with an event name that is
 * also fixed. The MonoBehaviour stores itself in a static field on Awake, and other scripts reach
 * it through GetInstance. Each reporting method stands alone, shares no state with the others and
 * needs no call order.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// Must sit on an active scene object so that Awake runs; until then GetInstance has nothing to
/// hand out. Every reporting method wraps its work in try/catch and returns quietly on any
/// exception, so a failed mapping or tracking call never reaches the game code that called it.
/// </summary>
public class DataEyeEvent : MonoBehaviour
{
    #region Init And Instance
    /// <summary>
    /// Set only in Awake and never reset here; if several components exist, the last one to wake is
    /// the one everybody gets.
    /// </summary>
    private static DataEyeEvent instance = null;
    /// <summary>
    /// Returns null until some DataEyeEvent has run Awake, so callers that run early in startup
    /// must check the result before calling a method on it.
    /// </summary>
    public static DataEyeEvent GetInstance()
    {
        return instance;
    }

    private void Awake()
    {
        // Overwrites any earlier instance with no check, so a DataEyeEvent in a later scene
        // replaces the first as the one GetInstance returns.
        instance = this;
    }
    #endregion

    /// <summary>
    /// Reports a real-money payment. money is forwarded unchanged as a float, together with the
    /// fixed currency code "RMB" and type "pay".
    /// </summary>
    public void RealConsumeEvent(float money)
    {
        try
        {
            // The first argument is always an empty string; only the amount varies between calls.
            DCVirtualCurrency.paymentSuccess(string.Empty, money, "RMB", "pay");
        }
        catch (Exception e)
        {
            // Any exception from the payment call ends here; the caller gets no sign that the
            // report failed.
            return;
        }
    }

    /// <summary>
    /// Records a gem or star change. A Produce source type is reported through DCCoin.gain, and
    /// every other source type through DCCoin.lost. count and left are passed through unchanged,
    /// and the reason and coin type become labels.
    /// </summary>
    public void VirtualMonetaryProduceStatistics(VirtualGoodsSourceStatisticalTypeEnum virGoodsSourceType, VirtualMoneyReason reason, VirtualMoneyEnum coinType, long count, long left)
    {
        try
        {
            // Empty means "no label found". The check after the switch relies on this starting
            // value.
            string reasonStr = string.Empty;
            // Each listed reason maps to one label. A reason without a case keeps the empty label,
            // and the method then reports nothing at all.
            switch (reason)
            {
                case VirtualMoneyReason.Buy:
                    reasonStr = "充值购买";
                    break;
                case VirtualMoneyReason.LuckDraw:
                    reasonStr = "抽奖";
                    break;
                case VirtualMoneyReason.Sign:
                    reasonStr = "签到领取";
                    break;
                case VirtualMoneyReason.LiBao:
                    reasonStr = "礼包";
                    break;
                case VirtualMoneyReason.ItemBuy:
                    reasonStr = "道具购买";
                    break;
                case VirtualMoneyReason.RedBag:
                    reasonStr = "红包收集";
                    break;
                case VirtualMoneyReason.DailyDuty:
                    reasonStr = "每日任务";
                    break;
                case VirtualMoneyReason.ChengHaoHuoQu:
                    reasonStr = "称号获取";
                    break;
                case VirtualMoneyReason.AlertName:
                    reasonStr = "修改名字";
                    break;
                case VirtualMoneyReason.RoleUpgrade:
                    reasonStr = "角色升级";
                    break;
                case VirtualMoneyReason.SkillUpgrade:
                    reasonStr = "技能升级";
                    break;
                case VirtualMoneyReason.Settlement:
                    reasonStr = "关卡结算";
                    break;
                case VirtualMoneyReason.BossLevelAward:
                    reasonStr = "boss关卡奖励";
                    break;
                default:
                    break;
            }
            // Guard: an unmapped reason stops here. A new VirtualMoneyReason member needs a case
            // above, or its gains and losses are silently dropped.
            if (reasonStr != string.Empty)
            {
                // Example: Produce, LuckDraw, Gem, 10, 110 calls DCCoin.gain with the lucky-draw
                // label, the gem label, 10 and 110.
                if (virGoodsSourceType == VirtualGoodsSourceStatisticalTypeEnum.Produce)
                {
                    // The coin label is chosen inside each branch rather than up front, so the Gem
                    // and Star labels appear twice and must be kept in step.
                    switch (coinType)
                    {
                        case VirtualMoneyEnum.Gem:
                            DCCoin.gain(reasonStr, "宝石", count, left);
                            break;
                        case VirtualMoneyEnum.Star:
                            DCCoin.gain(reasonStr, "星星", count, left);
                            break;
                        // Coin types other than Gem and Star send nothing, here and in the loss
                        // branch.
                        default:
                            break;
                    }
                }
                else
                {
                    // Any source type other than Produce lands here and is counted as a loss,
                    // including values added to the enum later.
                    switch (coinType)
                    {
                        case VirtualMoneyEnum.Gem:
                            DCCoin.lost(reasonStr, "宝石", count, left);
                            break;
                        case VirtualMoneyEnum.Star:
                            DCCoin.lost(reasonStr, "星星", count, left);
                            break;
                        default:
                            break;
                    }
                }
            }
        }
        catch (Exception e)
        {
            return;
        }
    }

    /// <summary>
    /// Reports a shop recharge purchase by product id. Only ids 6001 to 6007 have labels, and each
    /// label names the amount of gems or stars bought.
    /// </summary>
    public void RechargeStatistics(int id)
    {
        try
        {
            string type = string.Empty;
            // Example: id 6003 yields its 210-gem label. An id such as 6008 or 0 leaves the label
            // empty, and nothing is sent.
            switch (id)
            {
                case 6001:
                    type = "20宝石";
                    break;
                case 6002:
                    type = "50宝石";
                    break;
                case 6003:
                    type = "210宝石";
                    break;
                case 6004:
                    type = "2000星星";
                    break;
                case 6005:
                    type = "7000星星";
                    break;
                case 6006:
                    type = "12000星星";
                    break;
                case 6007:
                    type = "40000星星";
                    break;
                default:
                    break;
            }
            if (type != string.Empty)
            {
                // The event name is fixed, and the product label is the only value that varies.
                DCEvent.onEvent("超市充值购买统计", type);
            }
        }
        catch (Exception e)
        {
            return;
        }
    }

    /// <summary>
    /// Records an item purchase, use or pickup. Only four item kinds are reported. itemType and
    /// itemCount go through unchanged. virtualCurrency and virtualMoneyType are used only on the
    /// Buy path.
    /// </summary>
    public void ItemStatistics(ItemStatisticalWayEnum itemStatisticalWay, ItemTypeStaticEnum itemId, string itemType,int itemCount ,long virtualCurrency, VirtualMoneyEnum virtualMoneyType, ItemStatisticalReasonEnum reason)
    {        
        try
        {
            string id = string.Empty;
            string virType = string.Empty;
            string reasonStr = string.Empty;
            // The item label is the only guard (checked below): an item kind without a case here
            // means nothing is sent.
            switch (itemId)
            {
                case ItemTypeStaticEnum.Aircraft:
                    id = "飞行器";
                    break;
                case ItemTypeStaticEnum.DoubleGoldCoin:
                    id = "双倍星星";
                    break;
                case ItemTypeStaticEnum.Shield:
                    id = "护盾";
                    break;
                case ItemTypeStaticEnum.VacuumCleaner:
                    id = "吸尘器";
                    break;
                default:
                    break;
            }
            // Unlike the item label, an unmapped money type is not a guard. The empty string is
            // sent as the currency label.
            switch (virtualMoneyType)
            {
                case VirtualMoneyEnum.Gem:
                    virType = "宝石";
                    break;
                case VirtualMoneyEnum.Star:
                    virType = "星星";
                    break;
                default:
                    break;
            }
            // Unmapped reasons are likewise sent as an empty string rather than suppressing the
            // event.
            switch (reason)
            {
                case ItemStatisticalReasonEnum.Buy:
                    reasonStr = "购买";
                    break;
                case ItemStatisticalReasonEnum.LuckDraw:
                    reasonStr = "抽奖";
                    break;
                case ItemStatisticalReasonEnum.SignReward:
                    reasonStr = "签到";
                    break;
                case ItemStatisticalReasonEnum.CombatConsume:
                    reasonStr = "战斗消耗";
                    break;
                case ItemStatisticalReasonEnum.RedBag:
                    reasonStr = "红包收集获取";
                    break;
                case ItemStatisticalReasonEnum.DailyDuty:
                    reasonStr = "完成每日任务";
                    break;
                case ItemStatisticalReasonEnum.LiBao:
                    reasonStr = "购买礼包";
                    break;
                default:
                    break;
            }
            // Example: Consume, Shield, CombatConsume calls DCItem.consume with the shield label,
            // itemType, itemCount and the combat-use label. virtualCurrency and the money label
            // are ignored on this path.
            if (id != string.Empty)
            {
                // Ways other than Buy, Consume and Get send nothing even when the item label is
                // set.
                switch (itemStatisticalWay)
                {
                    case ItemStatisticalWayEnum.Buy:
                        DCItem.buy(id, itemType, itemCount, virtualCurrency, virType, reasonStr);
                        break;
                    case ItemStatisticalWayEnum.Consume:
                        DCItem.consume(id, itemType, itemCount,reasonStr);
                        break;
                    case ItemStatisticalWayEnum.Get:
                        DCItem.get(id, itemType, itemCount, reasonStr);
                        break;
                    default:
                        break;
                }              
            }
        }
        catch (Exception e)
        {
            return;
        }
    }

    //BOSS event
    public void FirstTimeEnterBossLevelPlayerCount()
    {
        try
        {
            // A parameterless counter. Nothing here checks that this really is the player's first
            // entry; the caller must decide that.
            DCEvent.onEvent("首次进入BOSS关卡用户数");
        }
        catch (Exception e)
        {
            return;
        }
    }

    public void EverydayFirstTimeEnterBossLevelPlayerCount()
    {
        try
        {
            // Same shape as the first-entry event; the once-per-day condition is for the caller to
            // enforce.
            DCEvent.onEvent("每日首次进入BOSS关卡的用户数");
        }
        catch (Exception e)
        {
            return;
        }
    }

    public void EverydayEnterBossLevelTimes()
    {
        try
        {
            // Sent on every call, so each call counts one entry.
            DCEvent.onEvent("每日进入BOSS关卡次数");
        }
        catch (Exception e)
        {
            return;
        }
    }

    public void BossLevelRunTime(int time)
    {
        try
        {
            // Buckets by exact seconds. For example, time 45 sends the run-time prefix, then "45",
            // then the seconds suffix, so each distinct second becomes its own value.
            DCEvent.onEvent("BOSS关卡跑步时间分布", "跑动时间：" + time.ToString() + "秒");
        }
        catch (Exception e)
        {
            return;
        }
    }

    public void FinishBossLevelPlayerCount()
    {
        try
        {
            // A parameterless counter; this class keeps no record of earlier finishes.
            DCEvent.onEvent("完成BOSS关卡的用户数");
        }
        catch (Exception e)
        {
            return;
        }
    }

    //Pause pop event
    public void BuyItemOnPausePop()
    {
        try
        {
            // Counts pause-screen purchases as a whole. The per-item breakdown comes from
            // BuyEachItemOnPausePopDistribute, which the caller invokes separately.
            DCEvent.onEvent("暂停页面购买道具的次数");
        }
        catch (Exception e)
        {
            return;
        }
    }

    /// <summary>
    /// Uses the same four item labels as ItemStatistics.
    /// </summary>
    public void BuyEachItemOnPausePopDistribute(ItemTypeStaticEnum itemType)
    {
        try
        {
            string str = string.Empty;
            switch (itemType)
            {
                case ItemTypeStaticEnum.Aircraft:
                    str = "飞行器";
                    break;
                case ItemTypeStaticEnum.DoubleGoldCoin:
                    str = "双倍星星";
                    break;
                case ItemTypeStaticEnum.Shield:
                    str = "护盾";
                    break;
                case ItemTypeStaticEnum.VacuumCleaner:
                    str = "吸尘器";
                    break;
                default:
                    break;
            }
            // Other item kinds leave str empty and send nothing.
            if (str != string.Empty)
            {
                DCEvent.onEvent("暂停页面购买各道具的用户分布数", str);
            }
        }
        catch (Exception e)
        {
            return;
        }
    }

    public void BackHomeOnPausePopPlayerCount()
    {
        try
        {
            // A parameterless counter for leaving to the home screen from the pause screen.
            DCEvent.onEvent("暂停页面返回首页的用户数");
        }
        catch (Exception e)
        {
            return;
        }
    }

    //EndlessMode Event
    public void FirstTimeEnterEndlessLevelPlayerCount()
    {
        try
        {
            // A counter only; being the first entry is the caller's judgement.
            DCEvent.onEvent("首次进入无尽模式用户数");
        }
        catch (Exception e)
        {
            return;
        }
    }

    public void EverydayFirstTimeEnterEndlessLevelPlayerCount()
    {
        try
        {
            // Same as above, with the per-day condition left to the caller.
            DCEvent.onEvent("每日首次进入无尽模式的用户数");
        }
        catch (Exception e)
        {
            return;
        }
    }

    public void EndlessLevelEnterTimes()
    {
        try
        {
            // Counts every endless-mode entry the caller reports.
            DCEvent.onEvent("无尽模式进入次数");
        }
        catch (Exception e)
        {
            return;
        }
    }

    /// <summary>
    /// Reports the distance bucket reached when the pause screen opened. The buckets come from the
    /// EndlessLevelRunDistance enum: each member's value is a threshold, and its name, minus the
    /// first character, is the label.
    /// </summary>
    public void EndlessLevelRunDistanceOnPausePop(int dis)
    {
        try
        {
            string str = string.Empty;
            Dictionary<string, string> dict = new Dictionary<string, string>();
            // For non-negative values, Enum.GetValues lists members in ascending value order. Each
            // threshold below dis overwrites str, so the loop ends on the largest value strictly
            // below dis. Example: with members valued 100 and 500, dis 300 ends on the 100 member.
            // dis 500 also ends there, because the test is strict.
            foreach (int i in Enum.GetValues(typeof(EndlessLevelRunDistance)))
            {
                string r = Enum.GetName(typeof(EndlessLevelRunDistance), i);
                // If dis is at or below the smallest value, str stays empty. The event is still
                // sent, with only the prefix and the metre suffix around nothing.
                if (dis > i)
                {
                    dict.Clear();
                    // Drops the first character of the member name. A one-character name therefore
                    // gives an empty label.
                    str = r.Substring(1, r.Length - 1);
                }
            }
            // Sent on every call, including when no bucket matched.
            DCEvent.onEvent("进入暂停页面时用户跑动距离的分布", "跑动距离:"+ str+"米");
        }
        catch (Exception e)
        {
            return;
        }
    }

    /// <summary>
    /// Same bucket search as EndlessLevelRunDistanceOnPausePop. Only the event name and the label
    /// wording differ.
    /// </summary>
    public void EndlessLevelRunDistanceDistribute(int dis)
    {
        try
        {
            string str = string.Empty;            
            Dictionary<string, string> dict = new Dictionary<string, string>();
            // Ascending order makes the last matching member the largest threshold below dis,
            // exactly as in the pause-screen version.
            foreach (int i in Enum.GetValues(typeof(EndlessLevelRunDistance)))
            {
                string r = Enum.GetName(typeof(EndlessLevelRunDistance), i);
                if (dis > i)
                {
                    dict.Clear();
                    str = r.Substring(1, r.Length - 1);
                }
            }
            // The label uses a different separator and suffix from the pause-screen version, so
            // values from the two events do not line up.
            DCEvent.onEvent("无尽模式跑动距离用户分布",  "跑动距离：" + str+"跑动时间");
        }
        catch (Exception e)
        {
            return;
        }
    }

    public void SuperReviveTimes()
    { 
        try
        {
            // Counts each super revive the caller reports.
            DCEvent.onEvent("超级复活次数");
        }
        catch (Exception e)
        {
            return;
        }
    }

    public void ContinueGameTimes()
    {
        try
        {
            // Counts each continue the caller reports.
            DCEvent.onEvent("继续游戏次数");
        }
        catch (Exception e)
        {
            return;
        }
    }
    public void ContinueUseReviveTimes(int times)
    {
        try
        {
            // Example: times 3 sends the consecutive-revive prefix followed by "3". Each count is
            // its own value.
            DCEvent.onEvent("连续使用复活的次数", "连续复活次数:"+times.ToString());
        }
        catch (Exception e)
        {
            return;
        }
    }
    public void BossLevelFailureTimes()
    {
        try
        {
            // Counts each boss-level failure the caller reports.
            DCEvent.onEvent("BOSS关卡失败次数");
        }
        catch (Exception e)
        {
            return;
        }
    }

    //Role Unlock event
    public void UnClockHero(HeroTypeEnum heroType)
    {
        try
        {
            // Sends one fixed key with a hero-specific value under a shared event name, so the
            // breakdown is by value. Each case builds a fresh one-entry dictionary. Heroes outside
            // the six cases send nothing.
            switch (heroType)
            {
                case HeroTypeEnum.FYY:
                    Dictionary<string, string> FYY = new Dictionary<string, string>();
                    FYY.Add("解锁角色", "解锁沸羊羊数量");
                    DCEvent.onEvent("解锁角色数量分布", FYY);
                    break;
                case HeroTypeEnum.MYY:
                    Dictionary<string, string> MYY = new Dictionary<string, string>();
                    MYY.Add("解锁角色", "解锁美羊羊数量");
                    DCEvent.onEvent("解锁角色数量分布", MYY);
                    break;
                case HeroTypeEnum.LYY:
                    Dictionary<string, string> LYY = new Dictionary<string, string>();
                    LYY.Add("解锁角色", "解锁懒羊羊数量");
                    DCEvent.onEvent("解锁角色数量分布", LYY);
                    break;
                case HeroTypeEnum.XHH:
                    Dictionary<string, string> XHH = new Dictionary<string, string>();
                    XHH.Add("解锁角色", "解锁小灰灰数量");
                    DCEvent.onEvent("解锁角色数量分布", XHH);
                    break;
                case HeroTypeEnum.XXX:
                    Dictionary<string, string> XXX = new Dictionary<string, string>();
                    XXX.Add("解锁角色", "解锁小香香数量");
                    DCEvent.onEvent("解锁角色数量分布", XXX);
                    break;
                case HeroTypeEnum.XYY:
                    Dictionary<string, string> XYY = new Dictionary<string, string>();
                    XYY.Add("解锁角色", "解锁喜羊羊数量");
                    DCEvent.onEvent("解锁角色数量分布", XYY);
                    break;
                default:
                    break;
            }
        }
        catch (Exception e)
        {
            return;
        }
    }

    public void UnLockClothes(string clothesName)
    {
        try
        { 
            // clothesName is sent as given with no check or mapping, so the caller decides the
            // labels that appear.
            DCEvent.onEvent("解锁服装数量分布", clothesName);
        }
        catch (Exception e)
        {
            return;
        }
    }

    /// <summary>
    /// Reports how a hero was unlocked. Unlike UnClockHero, the hero picks the key and the unlock
    /// condition picks the value.
    /// </summary>
    public void UnClockConditionDistribute(HeroTypeEnum heroType, UnlockConditionEnum unlockType)
    {
        try
        {
            string str = string.Empty;
            // Only DaoJu and DuanDai have labels. Any other condition leaves str empty, and the
            // event below is still sent with that empty value.
            switch (unlockType)
            {
                case UnlockConditionEnum.DaoJu:
                    str = "道具解锁";
                    break;
                case UnlockConditionEnum.DuanDai:
                    str = "付费解锁";
                    break;               
                default:
                    break;
            }
            // Heroes outside the six cases send nothing, whatever the condition.
            switch (heroType)
            {
                case HeroTypeEnum.FYY:
                    Dictionary<string, string> FYY = new Dictionary<string, string>();
                    FYY.Add("沸羊羊解锁条件类型", str);
                    DCEvent.onEvent("角色解锁的条件分布", FYY);
                    break;
                case HeroTypeEnum.MYY:
                    Dictionary<string, string> MYY = new Dictionary<string, string>();
                    MYY.Add("美羊羊解锁条件类型", str);
                    DCEvent.onEvent("角色解锁的条件分布", MYY);
                    break;
                case HeroTypeEnum.LYY:
                    Dictionary<string, string> LYY = new Dictionary<string, string>();
                    LYY.Add("懒羊羊解锁条件类型", str);
                    DCEvent.onEvent("角色解锁的条件分布", LYY);
                    break;
                case HeroTypeEnum.XHH:
                    Dictionary<string, string> XHH = new Dictionary<string, string>();
                    XHH.Add("小灰灰解锁条件类型", str);
                    DCEvent.onEvent("角色解锁的条件分布", XHH);
                    break;
                case HeroTypeEnum.XXX:
                    Dictionary<string, string> XXX = new Dictionary<string, string>();
                    XXX.Add("小香香解锁条件类型", str);
                    DCEvent.onEvent("角色解锁的条件分布", XXX);
                    break;
                case HeroTypeEnum.XYY:
                    Dictionary<string, string> XYY = new Dictionary<string, string>();
                    XYY.Add("喜羊羊解锁条件类型", str);
                    DCEvent.onEvent("角色解锁的条件分布", XYY);
                    break;
                default:
                    break;
            }
        }
        catch (Exception e)
        {
            return;
        }
    }

    public void EachRoleClickUnclockButtonAndCansoleButtonPlayerCount(HeroTypeEnum heroType)
    {
        try
        {
            // Nothing here tells an unlock press from a cancel press. One event carrying the
            // hero's label is sent per call, and the MYY label wording differs from the other
            // five.
            switch (heroType)
            {
                case HeroTypeEnum.FYY:
                    Dictionary<string, string> FYY = new Dictionary<string, string>();
                    FYY.Add("角色", "沸羊羊解锁取消");
                    DCEvent.onEvent("角色解锁点击“解锁”和“取消”", FYY);
                    break;
                case HeroTypeEnum.MYY:
                    Dictionary<string, string> MYY = new Dictionary<string, string>();
                    MYY.Add("角色", "美羊羊(礼包）解锁取消");
                    DCEvent.onEvent("角色解锁点击“解锁”和“取消”", MYY);
                    break;
                case HeroTypeEnum.LYY:
                    Dictionary<string, string> LYY = new Dictionary<string, string>();
                    LYY.Add("角色", "懒羊羊解锁取消");
                    DCEvent.onEvent("角色解锁点击“解锁”和“取消”", LYY);
                    break;
                case HeroTypeEnum.XHH:
                    Dictionary<string, string> XHH = new Dictionary<string, string>();
                    XHH.Add("角色", "小灰灰解锁取消");
                    DCEvent.onEvent("角色解锁点击“解锁”和“取消”", XHH);
                    break;
                case HeroTypeEnum.XXX:
                    Dictionary<string, string> XXX = new Dictionary<string, string>();
                    XXX.Add("角色", "小香香解锁取消");
                    DCEvent.onEvent("角色解锁点击“解锁”和“取消”", XXX);
                    break;
                case HeroTypeEnum.XYY:
                    Dictionary<string, string> XYY = new Dictionary<string, string>();
                    XYY.Add("角色", "喜羊羊解锁取消");
                    DCEvent.onEvent("角色解锁点击“解锁”和“取消”", XYY);
                    break;
                default:
                    break;
            }
        }
        catch (Exception e)
        {
            return;
        }
    }

    //角色等级
    public void EachRoleLevelDistribute(HeroTypeEnum heroType, int level)
    {
        try
        {
            // The key is per hero, and the value joins the hero name, a level prefix and the
            // level. For example, level 7 for XYY sends a value ending in "7", so each level is
            // its own group for that hero.
            switch (heroType)
            {
                case HeroTypeEnum.FYY:
                    Dictionary<string, string> FYY = new Dictionary<string, string>();
                    FYY.Add("沸羊羊等级分布", "沸羊羊_等级：" + level.ToString());
                    DCEvent.onEvent("角色等级分布", FYY);
                    break;
                case HeroTypeEnum.MYY:
                    Dictionary<string, string> MYY = new Dictionary<string, string>();
                    MYY.Add("美羊羊等级分布", "美羊羊_等级：" + level.ToString());
                    DCEvent.onEvent("角色等级分布", MYY);
                    break;
                case HeroTypeEnum.LYY:
                    Dictionary<string, string> LYY = new Dictionary<string, string>();
                    LYY.Add("懒羊羊等级分布", "懒羊羊_等级：" + level.ToString());
                    DCEvent.onEvent("角色等级分布", LYY);
                    break;
                case HeroTypeEnum.XHH:
                    Dictionary<string, string> XHH = new Dictionary<string, string>();
                    XHH.Add("小灰灰等级分布", "小灰灰_等级：" + level.ToString());
                    DCEvent.onEvent("角色等级分布", XHH);
                    break;
                case HeroTypeEnum.XXX:
                    Dictionary<string, string> XXX = new Dictionary<string, string>();
                    XXX.Add("小香香等级分布", "小香香_等级：" + level.ToString());
                    DCEvent.onEvent("角色等级分布", XXX);
                    break;
                case HeroTypeEnum.XYY:
                    Dictionary<string, string> XYY = new Dictionary<string, string>();
                    XYY.Add("喜羊羊等级分布", "喜羊羊_等级：" + level.ToString());
                    DCEvent.onEvent("角色等级分布", XYY);
                    break;
                default:
                    break;
            }
        }
        catch (Exception e)
        {
            return;
        }
    }

    //角色技能等级
    public void EachRoleSkillLevelDistribute(HeroTypeEnum heroType, int level)
    {
        try
        {
            // The skill level is sent as the bare number string, keyed by the hero's name. For
            // example, level 3 for LYY sends that hero's key with the value "3".
            switch (heroType)
            {
                case HeroTypeEnum.FYY:
                    Dictionary<string, string> FYY = new Dictionary<string, string>();
                    FYY.Add("沸羊羊", level.ToString());
                    DCEvent.onEvent("角色技能等级", FYY);
                    break;
                case HeroTypeEnum.MYY:
                    Dictionary<string, string> MYY = new Dictionary<string, string>();
                    MYY.Add("美羊羊", level.ToString());
                    DCEvent.onEvent("角色技能等级", MYY);
                    break;
                case HeroTypeEnum.LYY:
                    Dictionary<string, string> LYY = new Dictionary<string, string>();
                    LYY.Add("懒羊羊", level.ToString());
                    DCEvent.onEvent("角色技能等级", LYY);
                    break;
                case HeroTypeEnum.XHH:
                    Dictionary<string, string> XHH = new Dictionary<string, string>();
                    XHH.Add("小灰灰", level.ToString());
                    DCEvent.onEvent("角色技能等级", XHH);
                    break;
                case HeroTypeEnum.XXX:
                    Dictionary<string, string> XXX = new Dictionary<string, string>();
                    XXX.Add("小香香", level.ToString());
                    DCEvent.onEvent("角色技能等级", XXX);
                    break;
                case HeroTypeEnum.XYY:
                    Dictionary<string, string> XYY = new Dictionary<string, string>();
                    XYY.Add("喜羊羊", level.ToString());
                    DCEvent.onEvent("角色技能等级", XYY);
                    break;
                default:
                    break;
            }
        }
        catch (Exception e)
        {
            return;
        }
    }

    public void MenuButtonClickCount(MenuButtonEnum button)
    {
        try
        {
            // The key repeats the event name and the value names the button. Buttons not listed
            // send nothing.
            switch (button)
            {
                case MenuButtonEnum.ChallengeButton:
                    Dictionary<string, string> CHALLENGE = new Dictionary<string, string>();
                    CHALLENGE.Add("菜单按钮点击次数", "挑战点击次数");
                    DCEvent.onEvent("菜单按钮点击次数", CHALLENGE);
                    break;
                case MenuButtonEnum.DutyButton:
                    Dictionary<string, string> DUTY = new Dictionary<string, string>();
                    DUTY.Add("菜单按钮点击次数", "任务点击次数");
                    DCEvent.onEvent("菜单按钮点击次数", DUTY);
                    break;
                case MenuButtonEnum.RankButton:
                    Dictionary<string, string> RANK = new Dictionary<string, string>();
                    RANK.Add("菜单按钮点击次数", "排行榜点击次数");
                    DCEvent.onEvent("菜单按钮点击次数", RANK);
                    break;
                case MenuButtonEnum.SuperMaketButton:
                    Dictionary<string, string> SUPERMARKET = new Dictionary<string, string>();
                    SUPERMARKET.Add("菜单按钮点击次数", "超市点击次数");
                    DCEvent.onEvent("菜单按钮点击次数", SUPERMARKET);
                    break;
                case MenuButtonEnum.ActivityButton:
                    Dictionary<string, string> ACTIVITY = new Dictionary<string, string>();
                    ACTIVITY.Add("菜单按钮点击次数", "活动点击次数");
                    DCEvent.onEvent("菜单按钮点击次数", ACTIVITY);
                    break;
                default:
                    break;
            }
        }
        catch (Exception e)
        {
            return;
        }
    }

    public void PlayerAlertNameTimes(int times)
    {
        try
        {
            // Always sent. times becomes the value, so each count forms its own group.
            Dictionary<string, string> PlayerName = new Dictionary<string, string>();
            PlayerName.Add("次数", times.ToString());
            DCEvent.onEvent("修改昵称次数", PlayerName);
        }
        catch (Exception e)
        {
            return;
        }
    }

    //礼包
    public void LiBaoClickCount(LiBaoZhuFuEnum liBao)
    {
        try
        {
            // Seven gift packs are mapped. The same packs appear in LiBaoClickCount,
            // LiBaoCloseClickCount and LiBaoMainMenuClickCount, so a pack added to LiBaoZhuFuEnum
            // needs a case in all three to be counted everywhere.
            switch (liBao)
            {
                case LiBaoZhuFuEnum.MYYDaLiBao:
                    Dictionary<string, string> MYYDaLiBao = new Dictionary<string, string>();
                    MYYDaLiBao.Add("礼包", "美羊羊礼包点击次数");
                    DCEvent.onEvent("礼包点击次数", MYYDaLiBao);
                    break;
                case LiBaoZhuFuEnum.XinShouLiBao:
                    Dictionary<string, string> XinShouLiBao = new Dictionary<string, string>();
                    XinShouLiBao.Add("礼包", "新手礼包点击次数");
                    DCEvent.onEvent("礼包点击次数", XinShouLiBao);
                    break;
                case LiBaoZhuFuEnum.CunZhangZhuFu:
                    Dictionary<string, string> ChunZhangZhuFus = new Dictionary<string, string>();
                    ChunZhangZhuFus.Add("礼包", "村长祝福礼包点击次数");
                    DCEvent.onEvent("礼包点击次数", ChunZhangZhuFus);
                    break;
                case LiBaoZhuFuEnum.XYYNewYearClothes:
                    Dictionary<string, string> XYYNewYearClothes = new Dictionary<string, string>();
                    XYYNewYearClothes.Add("礼包", "羊羊服装礼包点击次数");
                    DCEvent.onEvent("礼包点击次数", XYYNewYearClothes);
                    break;
                case LiBaoZhuFuEnum.TeShuYouHuiLiBao:
                    Dictionary<string, string> TeshuYouHuiLiBao = new Dictionary<string, string>();
                    TeshuYouHuiLiBao.Add("礼包", "特殊优惠礼包点击次数");
                    DCEvent.onEvent("礼包点击次数", TeshuYouHuiLiBao);
                    break;
                case LiBaoZhuFuEnum.CunZhangLiWu:
                    Dictionary<string, string> CunZhangLiWu = new Dictionary<string, string>();
                    CunZhangLiWu.Add("礼包", "村长礼物礼包点击次数");
                    DCEvent.onEvent("礼包点击次数", CunZhangLiWu);
                    break;
                case LiBaoZhuFuEnum.CunZhangXinFaMing:
                    Dictionary<string, string> ChunZhangXinFaMing = new Dictionary<string, string>();
                    ChunZhangXinFaMing.Add("礼包", "村长新发明礼包点击次数");
                    DCEvent.onEvent("礼包点击次数", ChunZhangXinFaMing);
                    break;
                default:
                    break;
            }
        }
        catch (Exception e)
        {
            return;
        }
    }

    public void LiBaoCloseClickCount(LiBaoZhuFuEnum liBao)
    {
        try
        {
            // Same packs and key as LiBaoClickCount, with close-count wording in both the event
            // name and the values.
            switch (liBao)
            {
                case LiBaoZhuFuEnum.MYYDaLiBao:
                    Dictionary<string, string> MYYDaLiBao = new Dictionary<string, string>();
                    MYYDaLiBao.Add("礼包", "美羊羊礼包关闭次数");
                    DCEvent.onEvent("礼包关闭次数", MYYDaLiBao);
                    break;
                case LiBaoZhuFuEnum.XinShouLiBao:
                    Dictionary<string, string> XinShouLiBao = new Dictionary<string, string>();
                    XinShouLiBao.Add("礼包", "新手礼包关闭次数");
                    DCEvent.onEvent("礼包关闭次数", XinShouLiBao);
                    break;
                case LiBaoZhuFuEnum.CunZhangZhuFu:
                    Dictionary<string, string> ChunZhangZhuFus = new Dictionary<string, string>();
                    ChunZhangZhuFus.Add("礼包", "村长祝福礼包关闭次数");
                    DCEvent.onEvent("礼包关闭次数", ChunZhangZhuFus);
                    break;
                case LiBaoZhuFuEnum.XYYNewYearClothes:
                    Dictionary<string, string> XYYNewYearClothes = new Dictionary<string, string>();
                    XYYNewYearClothes.Add("礼包", "羊羊服装礼包关闭次数");
                    DCEvent.onEvent("礼包关闭次数", XYYNewYearClothes);
                    break;
                case LiBaoZhuFuEnum.TeShuYouHuiLiBao:
                    Dictionary<string, string> TeshuYouHuiLiBao = new Dictionary<string, string>();
                    TeshuYouHuiLiBao.Add("礼包", "特殊优惠礼包关闭次数");
                    DCEvent.onEvent("礼包关闭次数", TeshuYouHuiLiBao);
                    break;
                case LiBaoZhuFuEnum.CunZhangLiWu:
                    Dictionary<string, string> CunZhangLiWu = new Dictionary<string, string>();
                    CunZhangLiWu.Add("礼包", "村长礼物礼包关闭次数");
                    DCEvent.onEvent("礼包关闭次数", CunZhangLiWu);
                    break;
                case LiBaoZhuFuEnum.CunZhangXinFaMing:
                    Dictionary<string, string> ChunZhangXinFaMing = new Dictionary<string, string>();
                    ChunZhangXinFaMing.Add("礼包", "村长新发明礼包关闭次数");
                    DCEvent.onEvent("礼包关闭次数", ChunZhangXinFaMing);
                    break;
                default:
                    break;
            }
        }
        catch (Exception e)
        {
            return;
        }
    }

    //礼包主界面
    public void LiBaoMainMenuClickCount(LiBaoZhuFuEnum liBao)
    {
        try
        {
            // The values match LiBaoClickCount word for word; only the event name separates
            // main-menu clicks from the others.
            switch (liBao)
            {
                case LiBaoZhuFuEnum.MYYDaLiBao:
                    Dictionary<string, string> MYYDaLiBao = new Dictionary<string, string>();
                    MYYDaLiBao.Add("礼包", "美羊羊礼包点击次数");
                    DCEvent.onEvent("礼包主界面点击次数", MYYDaLiBao);
                    break;
                case LiBaoZhuFuEnum.XinShouLiBao:
                    Dictionary<string, string> XinShouLiBao = new Dictionary<string, string>();
                    XinShouLiBao.Add("礼包", "新手礼包点击次数");
                    DCEvent.onEvent("礼包主界面点击次数", XinShouLiBao);
                    break;
                case LiBaoZhuFuEnum.CunZhangZhuFu:
                    Dictionary<string, string> ChunZhangZhuFus = new Dictionary<string, string>();
                    ChunZhangZhuFus.Add("礼包", "村长祝福礼包点击次数");
                    DCEvent.onEvent("礼包主界面点击次数", ChunZhangZhuFus);
                    break;
                case LiBaoZhuFuEnum.XYYNewYearClothes:
                    Dictionary<string, string> XYYNewYearClothes = new Dictionary<string, string>();
                    XYYNewYearClothes.Add("礼包", "羊羊服装礼包点击次数");
                    DCEvent.onEvent("礼包主界面点击次数", XYYNewYearClothes);
                    break;
                case LiBaoZhuFuEnum.TeShuYouHuiLiBao:
                    Dictionary<string, string> TeshuYouHuiLiBao = new Dictionary<string, string>();
                    TeshuYouHuiLiBao.Add("礼包", "特殊优惠礼包点击次数");
                    DCEvent.onEvent("礼包主界面点击次数", TeshuYouHuiLiBao);
                    break;
                case LiBaoZhuFuEnum.CunZhangLiWu:
                    Dictionary<string, string> CunZhangLiWu = new Dictionary<string, string>();
                    CunZhangLiWu.Add("礼包", "村长礼物礼包点击次数");
                    DCEvent.onEvent("礼包主界面点击次数", CunZhangLiWu);
                    break;
                case LiBaoZhuFuEnum.CunZhangXinFaMing:
                    Dictionary<string, string> ChunZhangXinFaMing = new Dictionary<string, string>();
                    ChunZhangXinFaMing.Add("礼包", "村长新发明礼包点击次数");
                    DCEvent.onEvent("礼包主界面点击次数", ChunZhangXinFaMing);
                    break;
                default:
                    break;
            }
        }
        catch (Exception e)
        {
            return;
        }
    }

    //充值成功和失败次数
    public void RchargeSuccessAndFailTimes(RechargeSuccessAndFail statu)
    {
        try
        {
            // Success and failure share one event name and key, and only the value differs. Other
            // states send nothing.
            switch (statu)
            {
                case RechargeSuccessAndFail.Successed:
                    Dictionary<string, string> Successed = new Dictionary<string, string>();
                    Successed.Add("充值状态", "充值成功");
                    DCEvent.onEvent("充值状态", Successed);
                    break;
                case RechargeSuccessAndFail.Failure:
                    Dictionary<string, string> Failure = new Dictionary<string, string>();
                    Failure.Add("充值状态", "充值失败");
                    DCEvent.onEvent("充值状态", Failure);
                    break;
                default:
                    break;
            }
        }
        catch (Exception e)
        {
            return;
        }
    }

    //宝箱消耗
    public void BoxBuyTimes()
    {
        try
        {
            Dictionary<string, string> arg = new Dictionary<string, string>();
            // Both name and label are fixed, so every call counts one box purchase.
            DCEvent.onEvent("宝箱购买数","购买宝箱次数");
        }
        catch (Exception e)
        {
            return;
        }
    }

    //游戏中宝箱产出
    public void GoldBoxProduceCount()
    {
        try
        {
            // The label repeats the event name; every call counts one box produced in play.
            DCEvent.onEvent("游戏中宝箱产出数","游戏中宝箱产出数");
        }
        catch (Exception e)
        {
            return;
        }
    }

    //游戏引导
    public void GuideEvent(GuideEnum guide,bool finish)
    {
        try
        {
            string guideStr = string.Empty;
            // Only completed guides are reported. With finish false the label stays empty and
            // nothing is sent.
            if(finish)
            { 
                // Guides outside these four also leave the label empty and send nothing.
                switch (guide)
                {
                    case GuideEnum.StartGameGuide:
                        guideStr = "开始游戏引导";
                        break;
                    case GuideEnum.GameOperateGuide:
                        guideStr = "游戏操作引导";
                        break;
                    case GuideEnum.UpgradeGuide:
                        guideStr = "升级引导";
                        break;
                    case GuideEnum.LuckDrawGuide:
                        guideStr = "抽奖引导";
                        break;                 
                    default:
                        break;
                }
            }
            if (guideStr != string.Empty)
            {
                DCEvent.onEvent("游戏引导", guideStr);
            }
        }
        catch (Exception e)
        {
            return;
        }
    }

    //冒险模式统计
    public void RiskLevelResultEvent(RiskLevelResult result)
    {
        try
        {
            // The key and value come straight from result. A null result, or a null ResultEventID
            // given to Dictionary.Add, throws, and the catch below swallows it, so nothing is
            // sent.
            Dictionary<string, string> dic = new Dictionary<string, string>();
            dic.Add(result.ResultEventID, result.ResultDes);
            DCEvent.onEvent("冒险模式成功失败统计", dic);
        }
        catch (Exception e)
        {
            return;
        }
    }
}
