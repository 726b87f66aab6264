/// <summary>
/// Seven named values, numbered 0 to 6 in declaration order, since none sets a value.
/// </summary>
public enum LiBaoZhuFuEnum
{
    CunZhangZhuFu,
    MYYDaLiBao,
    XinShouLiBao,
    XYYNewYearClothes,
    TeShuYouHuiLiBao,
    CunZhangLiWu,
    CunZhangXinFaMing,
}
