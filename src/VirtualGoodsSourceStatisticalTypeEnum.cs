/// <summary>
/// Direction of a virtual goods statistic: Produce is 0, Consume is 1.
/// </summary>
public enum VirtualGoodsSourceStatisticalTypeEnum
{
    Produce,
    Consume,
}
