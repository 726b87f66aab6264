/// <summary>
/// What a fork's branch leads to. ForkRoadModel defaults every branch to Tile.
/// </summary>
public enum ForkRoadType
{
    Tile,
    BossWar,
}
