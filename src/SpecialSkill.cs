/*
 * Shows a special skill's icon and name by writing a sprite name and a label text on request.
 */
using UnityEngine;

public class SpecialSkill : MonoBehaviour {
	public UISprite iconSprite;
	public UILabel skillNameLabel;
	
	public void setIconSprite (string iconName) {
		iconSprite.spriteName = iconName;
	}
	
	public void setSkillNameLabel (string skillName) {
		skillNameLabel.text = skillName;
	}
}
