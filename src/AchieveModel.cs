/// <summary>
/// 成就（也是称号）。config 部分是配置表的数据，Save 部分是玩家的状态
/// </summary>
public class AchieveModel
{
    #region  --------  config  --------
    /// <summary>
    /// Key into the per-type progress kept in PlayerSession: AchievementController.AddProgress adds
    /// to it and CheckAchieve reads it for every link of a chain.
    /// </summary>
    private int achieveType;
    private string showName;
    private string showDesc;
    private string achieveIcon;
    /// <summary>
    /// Threshold for CheckAchieve: with progress 9 and parameter 10 the walk stops here, and with
    /// progress 10 the achievement is finished and the walk moves on.
    /// </summary>
    private int parameter;
    private string prize;
    /// <summary>
    /// CheckAchieve follows this link after each finished achievement, so progress past a whole
    /// chain A, B, C finishes all three in one call.
    /// </summary>
    private int nextId;
    private int customId;

    //同一类型的成就共用一个进度
    public void setAchieveType(int outType)
    {
        this.achieveType = outType;
    }
    public int getAchieveType()
    {
        return this.achieveType;
    }

    public void setShowName(string outName)
    {
        this.showName = outName;
    }
    public string getShowName()
    {
        return this.showName;
    }

    public void setShowDesc(string outDesc)
    {
        this.showDesc = outDesc;
    }
    public string getShowDesc()
    {
        return this.showDesc;
    }

    public void setAchieveIcon(string outIcon)
    {
        this.achieveIcon = outIcon;
    }
    public string getAchieveIcon()
    {
        return this.achieveIcon;
    }

    //达成需要的进度
    public void setParameter(int outParameter)
    {
        this.parameter = outParameter;
    }
    public int getParameter()
    {
        return this.parameter;
    }

    //3011,10 前面是ItemId，后面是数量
    public void setPrize(string outPrize)
    {
        this.prize = outPrize;
    }
    public string getPrize()
    {
        return this.prize;
    }

    //同一类型的下一个成就，0 表示没有了
    public void setNextId(int outNextId)
    {
        this.nextId = outNextId;
    }
    public int getNextId()
    {
        return this.nextId;
    }

    //对应的后台参数Id，0 表示没有
    public void setCustomId(int outCustomId)
    {
        this.customId = outCustomId;
    }
    public int getCustomId()
    {
        return this.customId;
    }
    #endregion

    #region  --------  Save  --------
    /// <summary>
    /// The same id reads the config half from ConfigContext.GetAchieveById and the player half from
    /// PlayerSession.GetAchieveModelById.
    /// </summary>
    private int id;
    private int showOrder;
    /// <summary>
    /// 0 means not finished, and CheckAchieve saves a finish only when it reads 0, so an
    /// achievement already finished is not saved twice.
    /// </summary>
    private int isFinish;

    public int Id
    {
        get { return this.id; }
        set { this.id = value; }
    }
    public int ShowOrder
    {
        get { return this.showOrder; }
        set { this.showOrder = value; }
    }
    public int IsFinish
    {
        get { return this.isFinish; }
        set { this.isFinish = value; }
    }
    #endregion
}
