/// <summary>
/// Run distance buckets for analytics: the value is the lower bound in metres, the name
/// after its first character is the label.
/// </summary>
public enum EndlessLevelRunDistance
{
    _0 = 0,
    _500 = 500,
    _1000 = 1000,
    _2000 = 2000,
    _3000 = 3000,
    _5000 = 5000,
    _8000 = 8000,
    _10000 = 10000,
}
