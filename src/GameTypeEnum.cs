/// <summary>
/// HeroController switches to Boss during a boss war and back to Normal after it.
/// </summary>
public enum GameTypeEnum
{
    Normal,
    Boss,
}
