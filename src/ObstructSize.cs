/// <summary>
/// Single member Normal, with the underlying value 0.
/// </summary>
public enum ObstructSize
{
    Normal,
}
