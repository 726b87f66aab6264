/// <summary>
/// Three values: Normal is 0, Jump is 1 and Down is 2.
/// </summary>
public enum ObstructPassType
{
    Normal,
    Jump,
    Down,
}
