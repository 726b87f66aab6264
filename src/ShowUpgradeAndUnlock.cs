/*
 * Fills a hero upgrade or unlock view from a HeroModel: name, star row, passive skill names, and
 * optional price, text and hint elements.
 */
using UnityEngine;

public class ShowUpgradeAndUnlock : MonoBehaviour {
	public UILabel heroNameLabel;
	public UISprite[] heroStars;
	public GameObject[] specialSkill;
	public UILabel unlockPriceLabel;
	public UILabel upgradeTextLabel;
	public UIGrid heroStarGrid;

	public GameObject teXiaoGameObject;
	public GameObject GanTanHaoObject;

	public void SetTeXiaoGameObject(bool flag) {
		if(flag) {
			teXiaoGameObject.SetActive(true);
		}else {
			teXiaoGameObject.SetActive(false);
		}
	}

	public void SetSpecialSkills(HeroModel model) {
		// Slot i follows the i-th passive skill; zero ids are skipped without hiding their slot,
		// so that slot keeps its previous state.
		for(int i = 0;i < model.getPassiveSkillList().Count;i ++) {
			int pSkiil = model.getPassiveSkillList()[i];
			if(pSkiil != 0) {
				SkillModel pSkill = ConfigContext.GetInstance().GetSkillById(pSkiil);
				specialSkill[i].GetComponent<SpecialSkill>().setSkillNameLabel(pSkill.getShowName());
				specialSkill[i].SetActive(true);
			}
		}
	}

	/// <summary>
	/// Sets the star sprites.
	/// </summary>
	/// <param name="pModel">Model.</param>
	public void SetStarSprites(HeroModel pModel) {
		// Resets every star to Main_HeroStar2, then sets the first Level stars to Main_HeroStar,
		// so Level 3 on five stars changes three; Level must not exceed heroStars.Length.
		for (int i = 0; i < heroStars.Length; i ++) {
			heroStars[i].spriteName = "Main_HeroStar2";
		}
		int starNumber = pModel.Level;
		for(int j = 0;j < starNumber;j ++) {
			heroStars[j].spriteName = "Main_HeroStar";
		}
		heroStarGrid.Reposition ();
	}

	public void SetHeroName(string nowHeroName){
		heroNameLabel.text = nowHeroName;
	}

	public void SetUnlockPrice(string price) {
		// These setters do nothing when their optional element is unassigned.
		if (unlockPriceLabel != null) {
			unlockPriceLabel.text = price;
		}
	}

	public void SetUpgradeText(string text) {
		if (upgradeTextLabel != null) {
			upgradeTextLabel.text = text;
		}
	}

	public void SetTiShiGameObject(bool flag) {
		if (GanTanHaoObject != null) {
			GanTanHaoObject.SetActive(flag);
		}
	}
}
