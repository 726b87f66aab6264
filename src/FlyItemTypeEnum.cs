/// <summary>
/// Collectible kinds. GamePlayPanel indexes collectionIcons by this value, so the order matters.
/// </summary>
public enum FlyItemTypeEnum
{
    GoldCoin,
    GoldBox,
    RedBag,
    CollectionWords,
}
