/// <summary>
/// 挑战方案：地图块数和这一难度用到的物品
/// </summary>
public class DiffcultModel
{
    /// <summary>
    /// Id and name are plain stored values, 0 and null until their setters run.
    /// </summary>
    private int id;
    private string name;
    /// <summary>
    /// Number of map tiles for this difficulty, stored as given with no range check.
    /// </summary>
    private int tilesCount;
    private string items; //物品id，用','隔开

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

    public int getTilesCount()
    {
        return tilesCount;
    }

    public void setTilesCount(int tilesCount)
    {
        this.tilesCount = tilesCount;
    }

    public string getItems()
    {
        return items;
    }

    /// <summary>
    /// Stored as the raw string. This class never splits it on ',' or parses the ids.
    /// </summary>
    public void setItems(string items)
    {
        this.items = items;
    }
}
