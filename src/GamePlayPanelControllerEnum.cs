/// <summary>
/// Holds a single value, UpdateInfo, which takes the value 0.
/// </summary>
public enum GamePlayPanelControllerEnum
{
    UpdateInfo,
}
