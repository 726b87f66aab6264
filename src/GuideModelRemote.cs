/// <summary>
/// Guide contract: checks whether guiding can run or is finished, sets defaults, pauses and resumes
/// play, sets actions, and reports the current step.
/// </summary>
public interface GuideModelRemote
{
    bool IsCanGuide();

    bool IsGuideFinish();

    void SetDefaultGuide();

    void PauseGame();

    void SetGuideAction();

    void ResumeGame();

    GuideModelProcess GetCurrentGuidanceProcess();
}
