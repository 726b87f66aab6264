/// <summary>
/// No member is named in the code; the value comes from the hero config.
/// </summary>
public enum HeroUnlockEnum
{
}
