/*
 * Runs one activity round. Start, called when the round's map is built, copies the activity's
 * type, clears the finish flag, counts a play and resets the idiom data. EndActivity sets the
 * finish flag, pauses play, and uses that type to choose a failure pop-up or a victory with
 * prizes, so Start must run before it in each round.
 */
using System.Collections.Generic;

/// <summary>
/// 活动控制器：活动局开始时记下活动类型和次数，结束时停下游戏弹出胜利或失败
/// </summary>
public class ActivityController
{
    private static ActivityController instance = null;

    //当前活动的类型，不在活动中为 None
    public ActivityTypeEnum type = ActivityTypeEnum.None;

    public static ActivityController GetInstance()
    {
        if (instance == null)
        {
            instance = new ActivityController();
        }
        return instance;
    }

    /// <summary>
    /// 活动局的地图建好时调用，这一局算玩了一次，成语收集换上这一局要吃的字
    /// </summary>
    public void Start()
    {
        PlayerSession session = PlayerSession.getInstance();
        type = session.GetActivityModelById(session.NowActivityId).getType();
        session.IsFinishActivity = false;
        session.AddActivityPlayTimes(session.NowActivityId);
        session.ResetChengYuData();
    }

    /// <summary>
    /// 成语收集没集齐算失败，其余都是胜利，胜利发活动的奖励
    /// </summary>
    public void EndActivity()
    {
        PlayerSession.getInstance().IsFinishActivity = true;
        GamePlay.main.GamePause(true);
        if (type == ActivityTypeEnum.ChengYuShouJi && !PlayerSession.getInstance().GetChengYuCollectionStatue())
        {
            PopViewGamePlayControl.getInstance().ShowFailurePop();
        }
        else
        {
            string prize = PlayerSession.getInstance().GetActivityModelById(PlayerSession.getInstance().NowActivityId).getPrize();
            // Each item id and count pair split from the prize is saved through BuyAndRechargeUtil
            // before the victory pop-up shows.
            foreach (KeyValuePair<int, int> item in MySpliteStringUtil.SpliteStringToDic_Int_Int(prize, ';', ','))
            {
                BuyAndRechargeUtil.SaveItem(item.Key, item.Value);
            }
            PopViewGamePlayControl.getInstance().ShowVictoryPop();
        }
    }
}
