/// <summary>
/// Three ways an item count changes for statistics: buy, consume or get.
/// </summary>
public enum ItemStatisticalWayEnum
{
    Buy,
    Consume,
    Get,
}
