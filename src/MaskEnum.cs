/// <summary>
/// Three named values, numbered 0 to 2 in declaration order.
/// </summary>
public enum MaskEnum
{
    Mask_Opaque,
    Mask_TransParents,
    Mask_LoadingPic,
}
