/// <summary>
/// ItemBuyPanel compares ShopModel.Type with Nothing: a row with no single item to count.
/// </summary>
public class ShopType
{
    public const ShopTypeEnum Nothing = ShopTypeEnum.Mix;
}
