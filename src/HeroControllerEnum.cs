/// <summary>
/// Holds one value, StopHorizontalMove, the same name as a HeroMoveController method.
/// </summary>
public enum HeroControllerEnum
{
    StopHorizontalMove,
}
