/// <summary>
/// The two kinds of ranking: by score and by red bag.
/// </summary>
public enum RankTypeEnum
{
    Score,
    RedBag,
}
