/// <summary>
/// Outfit slot states: to unlock, selected, or not selected.
/// </summary>
public enum ClothesStatuEnum
{
    Unlock,
    Selected,
    Notselected,
}
