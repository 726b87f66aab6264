/*
 * Fills the skill upgrade list each time the panel is enabled. A coroutine pairs every skill price
 * model from config with the row at the same index in skillLvList. It sets that row's hero id,
 * icon, level and model, calls SetUI and shows the row, one row per frame.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SkillLvUpPanel : MonoBehaviour {

	public Transform parent;
	public GameObject SkillLvUpPrefab;
	public List<GameObject> skillLvList;
	
	
	// Use this for initialization
	void OnEnable () {
		StartCoroutine("ShowSkillLvUp");
	}
	
	GameObject CreateGameObjectByPrefab() {
		GameObject go = GameObject.Instantiate(SkillLvUpPrefab) as GameObject;
		return go;
	}
	
	IEnumerator ShowSkillLvUp()
	{
		yield return null;
		
		List<SkillLvUpPriceModel> skillLvPriceList = ConfigContext.GetInstance().GetAllSkillLvUpPriceModel();
		HeroModel heroModel = PlayerSession.getInstance().GetHeroModelById(PlayerSession.getInstance().selectHeroId);
		
		for (int i = 0; i < skillLvPriceList.Count; i++) {
			// skillLvList needs at least as many entries as there are price models. Null entries
			// are skipped without waiting a frame.
			GameObject go = skillLvList[i];
		
			if (go != null) {
				go.transform.parent = parent;
				go.transform.localScale = Vector3.one;
				
				go.GetComponent<SkillLvUp>().setId(skillLvPriceList[i].getId());
				go.GetComponent<SkillLvUp>().setNowHeroId(PlayerSession.getInstance().selectHeroId);
				
				go.GetComponent<SkillLvUp>().SetIconSprite(skillLvPriceList[i].getIcon());				
				
				int skillLv = heroModel.getSkillLvBySkillType(skillLvPriceList[i].getSkillType());
				
				// Stored levels above the model's full level are clamped; for example, 7 with a
				// full level of 5 shows 5.
				if (skillLv > skillLvPriceList[i].getFullLevel()) {
					skillLv = skillLvPriceList[i].getFullLevel();
				}
				
				go.GetComponent<SkillLvUp>().setNowLv(skillLv);
				
				// Level and model are set before SetUI, which draws nothing without a model.
				go.GetComponent<SkillLvUp>().setSkillLvUpModel(skillLvPriceList[i]);
				
				go.GetComponent<SkillLvUp>().SetUI();
				go.SetActive(true);
				
				yield return null;
			}
		}
	}
}
