/// <summary>
/// 成就控制器：各类成就的进度累加到玩家的成就上，进度达到 parameter 的成就完成，再沿 nextId 看下一个
/// </summary>
public class AchievementController
{
    //成就类型（AchieveType_Config）
    private const int RunDistanceType = 11;
    /// <summary>
    /// Each value must equal the achieveType of its chain's head in the config, or AddProgress
    /// walks no chain.
    /// </summary>
    private const int SignInDaysType = 12;
    private const int LuckDrawTimesType = 13;
    private const int RoleFullLvType = 14;
    private const int RoleUnlockType = 16;
    private const int NewPlayerGideType = 26;

    /// <summary>
    /// Made on the first getInstance call and never reset here.
    /// </summary>
    private static AchievementController instance = null;

    public static AchievementController getInstance()
    {
        if (instance == null)
        {
            instance = new AchievementController();
        }
        return instance;
    }

    /// <summary>
    /// 按配置表准备玩家的成就：每条成就链从第一个成就走起，进度已达到的标记完成
    /// </summary>
    public void IintAllAchievement()
    {
        // Every chain is checked whatever its type, so progress saved earlier finishes its
        // achievements at startup.
        foreach (AchieveTypeModel typeModel in ConfigContext.GetInstance().GetAllAchieveTypeModel())
        {
            CheckAchieve(typeModel.FirstAchieveId);
        }
    }

    //完成新手引导
    public void ChangeNewPlayerGideAchieve(int count)
    {
        AddProgress(NewPlayerGideType, count);
    }

    //累计奔跑距离
    public void ChangeTotalRunDistanceAchieve(int distance)
    {
        AddProgress(RunDistanceType, distance);
    }

    //累计签到天数
    public void ChangeSignInDaysAchieve(int days)
    {
        AddProgress(SignInDaysType, days);
    }

    //累计抽奖次数
    public void ChangeLuckDrawTimesAchieve(int times)
    {
        AddProgress(LuckDrawTimesType, times);
    }

    //满级角色数
    public void ChangeRoleFullLvAchieve(int count)
    {
        AddProgress(RoleFullLvType, count);
    }

    //解锁角色数
    public void ChangeRoleUnlockAchieve(int count)
    {
        AddProgress(RoleUnlockType, count);
    }

    private void AddProgress(int achieveType, int count)
    {
        PlayerSession session = PlayerSession.getInstance();
        // The total is saved before the walk because CheckAchieve reads it back from the session;
        // an old total of 40 plus a count of 15 saves 55.
        session.SaveAchieveTotalInfo(achieveType, session.GetAchieveOldProgress(achieveType) + count);
        foreach (AchieveTypeModel typeModel in ConfigContext.GetInstance().GetAllAchieveTypeModel())
        {
            // The head's type stands for the whole chain, so only chains of the matching type are
            // walked.
            if (ConfigContext.GetInstance().GetAchieveById(typeModel.FirstAchieveId).getAchieveType() == achieveType)
            {
                CheckAchieve(typeModel.FirstAchieveId);
            }
        }
    }

    //沿成就链往下，进度够了的成就标记完成，遇到进度不够的就停
    private void CheckAchieve(int id)
    {
        PlayerSession session = PlayerSession.getInstance();
        // 0 is the end-of-chain value that getNextId returns.
        while (id != 0)
        {
            AchieveModel config = ConfigContext.GetInstance().GetAchieveById(id);
            // The first unmet link ends the walk, and later links stay unchecked even if their
            // parameter is lower.
            if (session.GetAchieveOldProgress(config.getAchieveType()) < config.getParameter())
            {
                return;
            }
            if (session.GetAchieveModelById(id).IsFinish == 0)
            {
                session.SaveAchieveModelIsFinish(id);
            }
            id = config.getNextId();
        }
    }
}
