/// <summary>
/// Holds a single value, DownFromLeft, which takes the value 0.
/// </summary>
public enum DynamicActiveType
{
    DownFromLeft,
}
