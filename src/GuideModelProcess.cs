/// <summary>
/// Guide steps in order, ending at allover. GuideModelRemote.GetCurrentGuidanceProcess returns one
/// of them.
/// </summary>
public enum GuideModelProcess
{
    bosscoming,
    showfasheqi,
    showlighting,
    showguidemissile,
    allover,
}
