/// <summary>
/// Swipe direction; None is 0, so an unset value means none.
/// </summary>
public enum SwipeDir
{
    None,
    Up,
    Down,
    Left,
    Right,
}
