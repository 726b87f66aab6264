/// <summary>
/// Values are item ids: callers cast item ids to this type.
/// </summary>
public enum ItemTypeStaticEnum
{
    Aircraft = 3001,
    VacuumCleaner = 3002,
    Shield = 3003,
    DoubleGoldCoin = 3004,
}
