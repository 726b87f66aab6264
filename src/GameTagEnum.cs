/// <summary>
/// Two tag names, HERO and RELIVEPOINT, with values 0 and 1.
/// </summary>
public enum GameTagEnum
{
    HERO,
    RELIVEPOINT,
}
