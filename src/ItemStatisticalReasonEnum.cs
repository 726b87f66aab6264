/// <summary>
/// Seven reason values, from Buy to LiBao, for item statistics records.
/// </summary>
public enum ItemStatisticalReasonEnum
{
    Buy,
    LuckDraw,
    SignReward,
    CombatConsume,
    RedBag,
    DailyDuty,
    LiBao,
}
