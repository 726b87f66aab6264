/// <summary>
/// Holds one player level's config data: id, level, display name, experience needed for that level,
/// cumulative experience and a title, each exposed through a plain property. TotalMaxExp reads and
/// writes totalExp, so the property and field names differ.
/// </summary>
public class PlayerLvModel
{
    // 玩家等级Id
    private int id;
    // 玩家等级
    int lv;
    // 该等级显示名称
    private string showName;
    // 当前等级需要经验
    int maxExp;
    // 累计经验
    int totalExp;
    // 称谓
    private string playerTitle;

    public string PlayerTitle
    {
        get { return playerTitle; }
        set { playerTitle = value; }
    }

    public int Id
    {
        get { return id; }
        set { id = value; }
    }

    public int Lv
    {
        get { return lv; }
        set { lv = value; }
    }

    public string ShowName
    {
        get { return showName; }
        set { showName = value; }
    }

    public int MaxExp
    {
        get { return maxExp; }
        set { maxExp = value; }
    }

    public int TotalMaxExp
    {
        get { return totalExp; }
        set { totalExp = value; }
    }
}
