/// <summary>
/// States the skills compare HeroController's status fields with.
/// </summary>
public class Const
{
    public const HeroLiveStatus HEROISDIED = HeroLiveStatus.Dead;
    public const SkillStatus SUPERMAGNETSTARTUSE = SkillStatus.SkillActive;
}
