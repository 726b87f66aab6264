/// <summary>
/// Four upgrade screen contexts, valued 0 to 3; Main is the default.
/// </summary>
public enum UpgradeUIEnum
{
    Main,
    Relieve,
    GameOver,
    Hero,
}
