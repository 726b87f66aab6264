/// <summary>
/// 活动：配置的名称、图标、奖励、每天可玩次数，以及玩家已玩的次数
/// </summary>
public class ActivityModel
{
    private int id;
    /// <summary>
    /// ActivityController.Start calls AddActivityPlayTimes for the current activity once per round.
    /// </summary>
    private int playTimes;
    /// <summary>
    /// ActivityController copies this at round start, and a ChengYuShouJi round counts as lost in
    /// EndActivity unless its idioms are all collected.
    /// </summary>
    private ActivityTypeEnum type = ActivityTypeEnum.None;
    private string name;
    private string icon;
    /// <summary>
    /// Read by ActivityController.EndActivity only on a victory.
    /// </summary>
    private string prize;
    private int maxPlayTimes;

    public int Id
    {
        get { return this.id; }
        set { this.id = value; }
    }
    public int PlayTimes
    {
        get { return this.playTimes; }
        set { this.playTimes = value; }
    }

    public void setType(ActivityTypeEnum outType)
    {
        this.type = outType;
    }
    public ActivityTypeEnum getType()
    {
        return this.type;
    }

    public void setName(string outName)
    {
        this.name = outName;
    }
    public string getName()
    {
        return this.name;
    }

    public void setIcon(string outIcon)
    {
        this.icon = outIcon;
    }
    public string getIcon()
    {
        return this.icon;
    }

    //3012,500;3011,5 前面是ItemId，后面是数量
    public void setPrize(string outPrize)
    {
        this.prize = outPrize;
    }
    public string getPrize()
    {
        return this.prize;
    }

    public void setMaxPlayTimes(int outTimes)
    {
        this.maxPlayTimes = outTimes;
    }
    public int getMaxPlayTimes()
    {
        return this.maxPlayTimes;
    }
}
