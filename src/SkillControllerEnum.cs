/// <summary>
/// Skill controller events, with OnSkillTrigger as the only member.
/// </summary>
public enum SkillControllerEnum
{
    OnSkillTrigger,
}
