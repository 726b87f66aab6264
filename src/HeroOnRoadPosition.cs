/// <summary>
/// Lane order 0 to 2; HeroMoveController subtracts one to get lane offsets -1, 0 and 1.
/// </summary>
public enum HeroOnRoadPosition
{
    Left,
    Middle,
    Right,
}
