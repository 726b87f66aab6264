/// <summary>
/// Values are the TiaoZi config ids and the pet plus ids (PlusModel).
/// </summary>
public enum TiaoZiType
{
    jinXiang = 73001,
    yinXiang = 73002,
    jinBi = 73003,
    yinBi = 73004,
    boss = 73005,
    speed = 73006,
}
