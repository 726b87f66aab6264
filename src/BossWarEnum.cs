/// <summary>
/// Default is the unset value: MapController decides the boss fight only while its field is Default.
/// </summary>
public enum BossWarEnum
{
    Default,
    BossWar,
    NoBossWar,
    CreateItems,
    NoCreateItems,
}
