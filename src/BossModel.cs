/// <summary>
/// boss 大战配置：id 是地图块上的 bossWarId，bossId 是出场的英雄（灰太狼）
/// </summary>
public class BossModel
{
    /// <summary>
    /// Looked up by a map block's bossWarId, and not the same as bossId, which names the hero that
    /// appears.
    /// </summary>
    private int id;
    private int bossId;
    private string name;

    /// <summary>
    /// Plain accessors that store any int or string as given.
    /// </summary>
    public int getId()
    {
        return id;
    }

    public void setId(int id)
    {
        this.id = id;
    }

    public int getBossId()
    {
        return bossId;
    }

    public void setBossId(int bossId)
    {
        this.bossId = bossId;
    }

    public string getName()
    {
        return name;
    }

    public void setName(string name)
    {
        this.name = name;
    }
}
