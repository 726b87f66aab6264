/// <summary>
/// The value of a single-item row is that item's id (the shop panels count (int)Type);
/// Mix rows sell a bundle and have no single item.
/// </summary>
public enum ShopTypeEnum
{
    Mix,
    Wing = 3001,
    Manget = 3002,
    Shield = 3003,
    DoubleGoldCoin = 3004,
}
