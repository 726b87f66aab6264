/// <summary>
/// Kinds of collection item: a red bag or a gold box.
/// </summary>
public enum CollectionItemType
{
    RedBag,
    GoldBox,
}
