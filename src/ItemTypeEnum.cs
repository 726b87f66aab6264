/// <summary>
/// Twelve item kinds; ItemSpawn's itemType field starts as GoldCoin.
/// </summary>
public enum ItemTypeEnum
{
    GoldCoin,
    SmallGoldCoin,
    IdleXingXing,
    IdleRabbit,
    BackRabbit,
    shiZhuZhangAi01,
    shiZhuZhangAi02,
    shiZhuZhangAi03,
    lanSeZhangAi01,
    lanSeZhangAi02,
    lanSeZhangAi03,
    MixObstruct,
}
