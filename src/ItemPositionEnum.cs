/// <summary>
/// Item lanes, in the same Left, Middle, Right order as HeroOnRoadPosition.
/// </summary>
public enum ItemPositionEnum
{
    Left,
    Middle,
    Right,
}
