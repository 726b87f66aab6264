/// <summary>
/// Two values: GamePlay is 0 and Free is 1.
/// </summary>
public enum OpenGoldBoxSence
{
    GamePlay,
    Free,
}
