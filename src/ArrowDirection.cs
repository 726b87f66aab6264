/// <summary>
/// The four directions an arrow can point: left, right, up, down.
/// </summary>
public enum ArrowDirection
{
    left,
    right,
    up,
    down,
}
