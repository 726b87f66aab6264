/// <summary>
/// 玩法规则：用到的挑战方案列表
/// </summary>
public class GameRuleModel
{
    /// <summary>
    /// Id and name are plain values, stored with no checks.
    /// </summary>
    private int id;
    private string name;
    /// <summary>
    /// The array reference is stored and returned as is, so callers share the same instance. It is
    /// null until setDiffcultList runs.
    /// </summary>
    private DiffcultModel[] diffcultList;

    public int getId()
    {
        return id;
    }

    public void setId(int id)
    {
        this.id = id;
    }

    public string getName()
    {
        return name;
    }

    public void setName(string name)
    {
        this.name = name;
    }

    public DiffcultModel[] getDiffcultList()
    {
        return diffcultList;
    }

    public void setDiffcultList(DiffcultModel[] diffcultList)
    {
        this.diffcultList = diffcultList;
    }
}
