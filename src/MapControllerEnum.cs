/// <summary>
/// Single member UpdateTile, with the underlying value 0.
/// </summary>
public enum MapControllerEnum
{
    UpdateTile,
}
