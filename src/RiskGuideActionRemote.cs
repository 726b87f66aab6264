/// <summary>
/// Contract for a risk guide action that shows the guide and signals its own end.
/// </summary>
public interface RiskGuideActionRemote
{
    void ShowGuide();

    void SelfGuideEnd();
}
