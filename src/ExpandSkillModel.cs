/// <summary>
/// Extension method that gives a SkillModel's Chinese effect text by its skill type. Eight types
/// each map to a fixed string, and any other type gets an empty string.
/// </summary>
public static class ExpandSkillModel {

	//技能效果说明
	public static string GetSkillDes (this SkillModel model) {
		switch (model.getSkillType ()) {
		case SkillTypeEnum.Magnet:
			return "吸取身边的星星";
		case SkillTypeEnum.SuperMagnet:
			return "吸取整条路上的星星";
		case SkillTypeEnum.Shield:
			return "获得一层护盾";
		case SkillTypeEnum.Cake:
			return "恢复一点生命";
		case SkillTypeEnum.DoubleGoldCoin:
			return "星星得分翻倍";
		case SkillTypeEnum.GetGoldCoin:
			return "获得一把星星";
		case SkillTypeEnum.Invincible:
			return "短时间内无敌";
		case SkillTypeEnum.Wing:
			return "飞上天空收集星星";
		default:
			return string.Empty;
		}
	}
}
