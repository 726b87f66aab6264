/// <summary>
/// Two skill states; SkillInActive is 0, so it is the default.
/// </summary>
public enum SkillStatus
{
    SkillInActive,
    SkillActive,
}
