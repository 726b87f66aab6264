/// <summary>
/// Five named values, numbered 0 to 4 in declaration order.
/// </summary>
public enum MenuButtonEnum
{
    ChallengeButton,
    DutyButton,
    RankButton,
    SuperMaketButton,
    ActivityButton,
}
