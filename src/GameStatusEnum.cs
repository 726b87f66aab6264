/// <summary>
/// Run state. GamePlayPanel ticks the pet timer only in Start and freezes item bars in Pause.
/// </summary>
public enum GameStatusEnum
{
    Start,
    Pause,
    GameOver,
}
