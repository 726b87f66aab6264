/// <summary>
/// boss 难度，SkillModel 只保存它的列表
/// </summary>
public class BossDiffcultModel
{
}
