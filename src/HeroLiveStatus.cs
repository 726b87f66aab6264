/// <summary>
/// Hero life state: input needs Live, and the death panel needs Dead.
/// </summary>
public enum HeroLiveStatus
{
    Live,
    Dead,
}
