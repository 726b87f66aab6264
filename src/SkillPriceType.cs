/// <summary>
/// Four skill price kinds, valued 0 to 3 in declaration order.
/// </summary>
public enum SkillPriceType
{
    Menget,
    Shield,
    WuDiChongCi,
    ScoreAddition,
}
