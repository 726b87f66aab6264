/// <summary>
/// 岔路：左、中、右三条路各通向哪种路
/// </summary>
public class ForkRoadModel
{
    /// <summary>
    /// Plain id, 0 until setId runs.
    /// </summary>
    private int id;
    /// <summary>
    /// All three branches default to Tile, so a fork with no setter calls leads to ordinary tiles
    /// on every side.
    /// </summary>
    private ForkRoadType leftRoadtype = ForkRoadType.Tile;
    private ForkRoadType middleRoadtype = ForkRoadType.Tile;
    private ForkRoadType rightRoadtype = ForkRoadType.Tile;

    public int getId()
    {
        return id;
    }

    public void setId(int id)
    {
        this.id = id;
    }

    public ForkRoadType getLeftRoadtype()
    {
        return leftRoadtype;
    }

    /// <summary>
    /// Setters overwrite without checks, so any ForkRoadType value, BossWar included, may go on any
    /// branch.
    /// </summary>
    public void setLeftRoadtype(ForkRoadType type)
    {
        this.leftRoadtype = type;
    }

    public ForkRoadType getMiddleRoadtype()
    {
        return middleRoadtype;
    }

    public void setMiddleRoadtype(ForkRoadType type)
    {
        this.middleRoadtype = type;
    }

    public ForkRoadType getRightRoadtype()
    {
        return rightRoadtype;
    }

    public void setRightRoadtype(ForkRoadType type)
    {
        this.rightRoadtype = type;
    }
}
