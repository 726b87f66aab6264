/// <summary>
/// Road direction, where Default is the zero value and comes before Left, Middle and Right.
/// </summary>
public enum RoadDirectionTypeEnum
{
    Default,
    Left,
    Middle,
    Right,
}
