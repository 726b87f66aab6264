/// <summary>
/// 成就类型：一条成就链的第一个成就
/// </summary>
public class AchieveTypeModel
{
    /// <summary>
    /// Where CheckAchieve starts walking the chain through each nextId.
    /// </summary>
    private int firstAchieveId;

    public int FirstAchieveId
    {
        get { return this.firstAchieveId; }
        set { this.firstAchieveId = value; }
    }
}
