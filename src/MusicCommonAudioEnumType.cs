/// <summary>
/// Common sound ids for MusicManager.PlayUIAudio.
/// </summary>
public class MusicCommonAudioEnumType
{
    public const int ButtonClick = 14024;
}
