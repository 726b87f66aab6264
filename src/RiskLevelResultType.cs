/// <summary>
/// Outcome of a risk level: either success or failure.
/// </summary>
public enum RiskLevelResultType
{
    Success,
    Failure,
}
