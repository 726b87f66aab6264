/// <summary>
/// Values are the item ids of diamonds and gold coins: callers cast price item ids to this type.
/// </summary>
public enum VirtualMoneyEnum
{
    Gem = 3011,
    Star = 3012,
}
