/// <summary>
/// Activity kinds, where None marks a round outside any activity.
/// </summary>
public enum ActivityTypeEnum
{
    None,
    ChengYuShouJi,
}
