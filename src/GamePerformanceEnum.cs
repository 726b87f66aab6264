/// <summary>
/// Two performance levels: High (0) and Low (1).
/// </summary>
public enum GamePerformanceEnum
{
    High,
    Low,
}
