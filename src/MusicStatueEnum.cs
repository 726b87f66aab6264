/// <summary>
/// ON is 1, the value PlayerInfo.IsPlayAudio and IsPlayVoice hold when switched on.
/// </summary>
public enum MusicStatueEnum
{
    OFF,
    ON,
}
