/// <summary>
/// Names the two screens, Main and GameOver, that a rank list can be shown on.
/// </summary>
public enum RankListUIType
{
    Main,
    GameOver,
}
