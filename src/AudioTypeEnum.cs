/// <summary>
/// The value is the id of the sound played on hitting the obstacle.
/// </summary>
public enum AudioTypeEnum
{
    Box = 14030,
    Iron = 14031,
}
