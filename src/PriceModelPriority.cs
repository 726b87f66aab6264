/// <summary>
/// Prices are tried in ascending order, so stars are spent before diamonds.
/// </summary>
public enum PriceModelPriority
{
    other,
    star,
    diamond,
}
