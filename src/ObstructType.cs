/// <summary>
/// Three named values, numbered 0 to 2 in declaration order.
/// </summary>
public enum ObstructType
{
    Static,
    BianFu,
    ZhongDian,
}
