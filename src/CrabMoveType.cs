/// <summary>
/// Names two horizontal directions: LeftToRight (0) and RightToLeft (1).
/// </summary>
public enum CrabMoveType
{
    LeftToRight,
    RightToLeft,
}
