/*
 * Keeps the state of the challenge level being played in a lazily created singleton. InitRiskLevel
 * loads the type and star thresholds for NowRiskLevelId from ConfigContext. UpdateData is ticked
 * each LateUpdate while isStart is true, and obstacle triggers or the hero's z position feed the
 * count that ChangeStarCount turns into zero to three stars. BossWar levels instead accumulate
 * useTime and rate it at the end, where fewer seconds means more stars. RiskLevelFinish or
 * SelletFinish then calls SaveStarCountAndPrize, which grants only the prizes above the saved best
 * and unlocks the next level.
 */
using System.Collections.Generic;
using UnityEngine;

public class RiskLevelController
{
    /// <summary>
    /// Created on the first GetInstance call and never cleared here, so its fields keep their
    /// values across scenes until overwritten.
    /// </summary>
    public static RiskLevelController _instance = null;

    /// <summary>
    /// 是否从游戏中回到菜单界面
    /// </summary>
    public bool isFromGameplayToMenu;
    public bool isNextLevel;

    public int nextRiskLevelId;

    /// <summary>
    /// Zero means no level is selected, and InitRiskLevel loads nothing in that case. RiskLevelPop
    /// sets it before switching to the game scene.
    /// </summary>
    private int nowRiskLevelId = 0;

    public int NowRiskLevelId
    {
        get { return nowRiskLevelId; }
        set { nowRiskLevelId = value; }
    }

    private int star_One_CompleteValue;

    private int star_Two_CompleteValue;

    private int star_Three_CompleteValue;

    private RiskLevelModel riskLevelModel;

    private int finishStarCount;

    public int startTileCount;

    public int endTileCount;

    public int completeValue;

    public RiskLevelType nowRiskLevelType;

    public int nowTileAndItemId;

    public bool isStart;

    private float useTime;

    private float valueCount;//完成数量

    public static RiskLevelController GetInstance()
    {
        if (_instance == null)
        {
            _instance = new RiskLevelController();
        }
        return _instance;
    }

    public RiskLevelModel GetRiskLevelModel()
    {
        return this.riskLevelModel;
    }

    public int getFinishStarCount()
    {
        return finishStarCount;
    }

    public string getCompleteCount()
    {
        return "1星：" + star_One_CompleteValue + ";2星" + star_Two_CompleteValue + ";3星" + star_Three_CompleteValue;
    }

    /// <summary>
    /// 初始化数据
    /// </summary>
    public void InitRiskLevel()
    {
        // With id 0 the previous model, type and thresholds stay as they were, because nothing is
        // reset on this path.
        if (NowRiskLevelId == 0)
        {
            return;
        }
        riskLevelModel = ConfigContext.GetInstance().GetRiskLevelModelById(NowRiskLevelId);
        // The config stores the type as an int, so the cast relies on it matching a RiskLevelType
        // value.
        nowRiskLevelType = (RiskLevelType)riskLevelModel.getRiskLevelType();
        nowTileAndItemId = riskLevelModel.getTileAndItemId();

        star_One_CompleteValue = riskLevelModel.getStar_One();
        star_Two_CompleteValue = riskLevelModel.getStar_Two();
        star_Three_CompleteValue = riskLevelModel.getStar_Three();
        this.useTime = 0;
        finishStarCount = 0;
        this.valueCount = 0;
    }

    /// <summary>
    /// 更新数据
    /// </summary>
    public void UpdateData()
    {
        // useTime grows by 0.01 per call rather than by frame time, so GetUseTime reads as whole
        // seconds only at 100 calls per second.
        if (nowRiskLevelType == RiskLevelType.BossWar)
        {
            useTime += 0.01f;
        }
        else if (nowRiskLevelType == RiskLevelType.CrazyRun)
        {
            // For CrazyRun the count is overwritten with the hero's current local z on each tick,
            // not added to it. Negative z is ignored and leaves the last value in place.
            if (PlayerSession.getInstance().heroMoveController.getHeroLocalPosition().z >= 0)
            {
                SetValueCount(MyIntAndFloatUtil.GetFloatToInt(PlayerSession.getInstance().heroMoveController.getHeroLocalPosition().z));
            }
        }
    }

    /// <summary>
    /// 重置数据
    /// </summary>
    public void ResetData()
    {
        isStart = false;
        useTime = 0;
        finishStarCount = 0;
        valueCount = 0;
    }

    public void RiskLevelFinish()
    {
        // Slows the hero and plays a mid-air or grounded victory animation. Then it shows the
        // success popup, moves the camera and clears isStartMove to stop the run before saving.
        PlayerSession.getInstance().heroMoveController.setMoveSpeed(4f);
        if (!PlayerSession.getInstance().heroMoveController.heroCharacterController.isGrounded)
        {
            PlayerSession.getInstance().heroMoveController.playImpactOfftheGroundForVictory();
        }
        else
        {
            PlayerSession.getInstance().heroController.PlayVictoryAnimation();
        }
        PopViewGamePlayControl.getInstance().ShowTiaoZhanChengGong(true);
        CameraController.Instance.MoveCameraForDisplayHero();
        PlayerSession.getInstance().heroMoveController.isStartMove = false;
        SaveStarCountAndPrize();

    }

    /// <summary>
    /// Saves stars and prizes without any of the victory presentation.
    /// </summary>
    public void SelletFinish()
    {
        SaveStarCountAndPrize();
    }

    private void SaveStarCountAndPrize()
    {
        // BossWar thresholds are maximum seconds that fall from one star to three. For example,
        // with 60/40/20, a time of 45 gives 1 star, 30 gives 2 and 15 gives 3. A time of 61
        // returns early, saving nothing and leaving isStart unchanged.
        if (nowRiskLevelType == RiskLevelType.BossWar)
        {
            int nowUseTimeInt = (int)useTime;
            if (nowUseTimeInt > star_One_CompleteValue)
            {
                return;
            }

            if (nowUseTimeInt > star_Two_CompleteValue && nowUseTimeInt <= star_One_CompleteValue)
            {
                finishStarCount = 1;
            }
            else if (nowUseTimeInt > star_Three_CompleteValue && nowUseTimeInt <= star_Two_CompleteValue)
            {
                finishStarCount = 2;
            }
            else if (nowUseTimeInt <= star_Three_CompleteValue)
            {
                finishStarCount = 3;
            }
            SaveFinishOrNot();

        }
        else
        {
            // Other level types already have finishStarCount set by ChangeStarCount during play.
            SaveFinishOrNot();
        }
        isStart = false;
    }

    public void SaveFinishOrNot()
    {
        // Returns when no star was earned or the saved best is already at least as high, so a
        // replay never grants the same star's prize twice.
        if (PlayerSession.getInstance().GetRiskLevelModelById(NowRiskLevelId).StarCount >= finishStarCount || finishStarCount <= 0)
        {
            return;
        }
        List<PrizeModel> prizes = riskLevelModel.getPrize();
        RiskLevelModel model = PlayerSession.getInstance().GetRiskLevelModelById(nowRiskLevelId);
        // The loop starts at the saved star count, so prizes are indexed by star. For example,
        // with 1 star saved and 3 earned, prizes[1] and prizes[2] are granted. The prize list
        // needs at least finishStarCount entries.
        for (int i = model.StarCount; i < finishStarCount; i++)
        {
            BuyAndRechargeUtil.SaveItem(prizes[i].getPrizeId(), prizes[i].getPrizeValue());
        }

        PlayerSession.getInstance().SaveGetStarCount(NowRiskLevelId, finishStarCount);

        //保存这一关是否已经解锁和是否完成
        PlayerSession.getInstance().SaveRiskLevelIsUnlockOrIsFinishById(NowRiskLevelId, false);
        // A next id of 0 marks the last level in the chain, which has nothing to unlock.
        if (riskLevelModel.getNextId() != 0)
        {
            PlayerSession.getInstance().SaveRiskLevelIsUnlockOrIsFinishById(riskLevelModel.getNextId(), true);
        }
    }

    /// <summary>
    /// 获取运行时间，单位是秒
    /// </summary>
    /// <returns></returns>
    public int GetUseTime()
    {
        return (int)useTime;
    }

    public int GetValueCountCount()
    {
        return MyIntAndFloatUtil.GetFloatToInt(valueCount);
    }

    public void AddValueCount(int value)
    {
        valueCount = MyIntAndFloatUtil.SetIntToFloat(valueCount, value);
        ChangeStarCount(GetValueCountCount());
    }

    public void SetValueCount(int value)
    {
        valueCount = MyIntAndFloatUtil.SetIntToFloat((float)value);
        ChangeStarCount(GetValueCountCount());
    }

    /// <summary>
    /// Thresholds rise from one star to three. For example, with 10/20/30, a count of 9 returns and
    /// leaves the stars as they were, 15 gives 1 star, 25 gives 2, and 30 or more gives 3.
    /// </summary>
    private void ChangeStarCount(int value)
    {
        if (value < star_One_CompleteValue)
        {
            return;
        }

        if (value < star_Two_CompleteValue && value >= star_One_CompleteValue)
        {
            finishStarCount = 1;
        }
        else if (value < star_Three_CompleteValue && value >= star_Two_CompleteValue)
        {
            finishStarCount = 2;
        }
        else if (value >= star_Three_CompleteValue)
        {
            finishStarCount = 3;
        }
    }
}
