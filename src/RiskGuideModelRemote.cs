/// <summary>
/// Contract for risk guide state that checks eligibility at a risk level, reports completion and
/// saves it.
/// </summary>
public interface RiskGuideModelRemote
{
    bool IsCanGuide(int currentRiskLevel);

    bool IsGuideFinish();

    void FinishGuideAndSave();
}
