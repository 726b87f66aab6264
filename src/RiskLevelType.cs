/// <summary>
/// Values are the riskLevelType numbers of the risk level config.
/// </summary>
public enum RiskLevelType
{
    BossWar = 1,
    CrazyRun = 2,
    Obstruct_Up = 3,
    Obstruct_Down = 4,
}
