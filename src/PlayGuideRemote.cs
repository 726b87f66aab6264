/// <summary>
/// Contract to show a guidance step by text and index, hide it, and set the action its button runs.
/// </summary>
public interface PlayGuideRemote
{
    void ActiveGuidanceAndShow(string guidance, int guidanceIndex);

    void DisActiveGuidance();

    void SetGuideAction(UIEventListener.VoidDelegate funcgtion);
}
