/// <summary>
/// Two members whose values, 4 and 7, are set explicitly, not by order.
/// </summary>
public enum goldAudioNumberEnum
{
    four = 4,
    seven = 7,
}
