/// <summary>
/// No member is named in the code; the value comes from the lucky-draw config.
/// </summary>
public enum LuckDrawEnum
{
}
