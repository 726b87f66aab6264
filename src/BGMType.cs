/// <summary>
/// Player loads the clip "Audio/" plus each member name, in declaration order, into audioClips.
/// </summary>
public enum BGMType
{
    BattleBGM,
    HomeBGM,
    BossWarBGM,
    LoadingBGM,
}
