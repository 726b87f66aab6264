/// <summary>
/// Kinds of alert: a plain message or an achievement notice.
/// </summary>
public enum AlertType
{
    Normal,
    Achieve,
}
