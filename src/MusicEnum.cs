/// <summary>
/// Sound ids for MusicManager.PlayUIAudio.
/// </summary>
public class MusicEnum
{
    public const int buttonClick = 14024;
}
