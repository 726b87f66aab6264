/// <summary>
/// Values are the hero ids.
/// </summary>
public enum HeroTypeEnum
{
    XYY = 1001,
    MYY = 1002,
    LYY = 1003,
    XHH = 1004,
    XXX = 1005,
    FYY = 1006,
}
