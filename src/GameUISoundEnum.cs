/// <summary>
/// UI sound ids for MusicManager.PlayUIAudio.
/// </summary>
public class GameUISoundEnum
{
    public const int ClickButton = 14024;
}
