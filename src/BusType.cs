/// <summary>
/// Tells static buses from dynamic ones, with no other data.
/// </summary>
public enum BusType
{
    Static,
    Dynamic,
}
