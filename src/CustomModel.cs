/// <summary>
/// 后台参数：服务器下发的一条活动奖励（标题、描述、兑换码、是否可多次领取、三个条件）
/// </summary>
public class CustomModel
{
    /// <summary>
    /// Id of this reward entry. Every setter here stores its value unchecked, and every getter
    /// returns it unchanged.
    /// </summary>
    private int id;
    private string title;
    private string describe;
    /// <summary>
    /// Redemption code text for the reward, kept exactly as given.
    /// </summary>
    private string rewardStr;
    /// <summary>
    /// An int flag for repeat claims, as the class summary says. It stays 0 until setManyTimes
    /// runs.
    /// </summary>
    private int manyTimes;
    /// <summary>
    /// The three condition values are independent ints. Each defaults to 0 and is read back
    /// unchanged through its own getter.
    /// </summary>
    private int condiction1;
    private int condiction2;
    private int condiction3;

    /// <summary>
    /// Plain setter with no validation, so any int is accepted, negative ones included.
    /// </summary>
    public void setId(int outId)
    {
        this.id = outId;
    }
    public int getId()
    {
        return this.id;
    }

    public void setTitle(string outTitle)
    {
        this.title = outTitle;
    }
    public string getTitle()
    {
        return this.title;
    }

    public void setDescribe(string outDescribe)
    {
        this.describe = outDescribe;
    }
    public string getDescribe()
    {
        return this.describe;
    }

    public void setRewardStr(string outRewardStr)
    {
        this.rewardStr = outRewardStr;
    }
    public string getRewardStr()
    {
        return this.rewardStr;
    }

    public void setManyTimes(int outManyTimes)
    {
        this.manyTimes = outManyTimes;
    }
    public int getManyTimes()
    {
        return this.manyTimes;
    }

    public void setCondiction1(int outCondiction)
    {
        this.condiction1 = outCondiction;
    }
    public int getCondiction1()
    {
        return this.condiction1;
    }

    public void setCondiction2(int outCondiction)
    {
        this.condiction2 = outCondiction;
    }
    public int getCondiction2()
    {
        return this.condiction2;
    }

    public void setCondiction3(int outCondiction)
    {
        this.condiction3 = outCondiction;
    }
    public int getCondiction3()
    {
        return this.condiction3;
    }
}
