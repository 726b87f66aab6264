/// <summary>
/// Sound effect ids for MusicManager.PlayUIAudio.
/// </summary>
public class SFX
{
    public const int Button = 14024;
}
