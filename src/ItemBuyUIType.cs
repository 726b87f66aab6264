/// <summary>
/// Two values, Main and GamePlay, for the item buy UI.
/// </summary>
public enum ItemBuyUIType
{
    Main,
    GamePlay,
}
