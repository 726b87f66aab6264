/// <summary>
/// Thirteen virtual money reasons, valued 0 to 12 in declaration order.
/// </summary>
public enum VirtualMoneyReason
{
    Buy,
    LuckDraw,
    Sign,
    LiBao,
    ItemBuy,
    RedBag,
    DailyDuty,
    ChengHaoHuoQu,
    AlertName,
    RoleUpgrade,
    SkillUpgrade,
    Settlement,
    BossLevelAward,
}
