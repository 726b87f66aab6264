/// <summary>
/// Run state; playDown sets DOWN, and DownOver turns it back into RUN.
/// </summary>
public enum HeroStatus
{
    IDLE,
    RUN,
    DOWN,
}
