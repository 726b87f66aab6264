/*
 * Rebuilds the achievement list each time the panel is enabled. It clears the old rows and, for
 * each achievement type, picks the first entry the player has not claimed. It sorts those by
 * ShowOrder, then a coroutine creates one Achieve row per frame from the player's model id.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class AchieveListPanel : GameBasePanel {
	public Transform panelParent;
	public GameObject achievePrefab;
	
	void OnEnable(){
		GameObjectUtil.DestroyChildren (panelParent);

		//获取符合要求的成就列表
		List<AchieveModel> achieveList = UpdateShowAchieveList();

		List<AchieveModel> achieveListModel = (from achieveModel in achieveList orderby achieveModel.ShowOrder ascending select achieveModel).ToList ();
		//生成成就UI
		StartCoroutine (UpdateAchieveModel (achieveListModel));
	}
	
	private IEnumerator UpdateAchieveModel(List<AchieveModel> models){
		// Row creation starts on the frame after OnEnable, and each later row waits one more
		// frame.
		yield return null;
		int i = 0;
		foreach (AchieveModel model in models) {
			i++;
			AchieveModel pModel = PlayerSession.getInstance().GetAchieveModelById(model.Id);
			GameObject achieveGo = CreateAchieve();
			if(achieveGo != null){
				achieveGo.transform.parent = panelParent;
				achieveGo.transform.localScale = Vector3.one;
				SetAchieveUI(achieveGo,pModel);
				// The grid is laid out once after the sixth row, so the first rows are arranged
				// before the rest arrive. It is laid out again after the last row.
				if(i==6){
					panelParent.GetComponent<UIGrid>().Reposition();
				}
				yield return null;
			}
		}

        panelParent.GetComponent<UIGrid>().Reposition();
    }
	
	private List<AchieveModel> UpdateShowAchieveList(){
		List<AchieveModel> achieveList = new List<AchieveModel>();
		List<AchieveTypeModel> achieveTypeModels = ConfigContext.GetInstance().GetAllAchieveTypeModel();
		for(int i=0; i<achieveTypeModels.Count; i++){
			// A type with no unclaimed entry returns null and is left out, so the list can be
			// shorter than the type count.
			AchieveModel achieveModel = PlayerSession.getInstance().GetFirstNotGetPrizeAchieveModelByType(achieveTypeModels[i].FirstAchieveId);
			if(achieveModel != null){
				achieveList.Add(achieveModel);
			}
		}
		return achieveList;
	}
	
	private void OnReSetAchieveGrid(){
		// Lays the existing rows out again without rebuilding them.
		panelParent.GetComponent<UIGrid>().Reposition();
	}
	
	//根据成就的info设置显示UI
	private void SetAchieveUI(GameObject go,AchieveModel pModel){
		go.GetComponent<Achieve>().ChangeUIInfo(pModel.Id);
	}
	//创建成就UI预设体
	private GameObject CreateAchieve(){
		GameObject go = Instantiate(achievePrefab) as GameObject;
		return go;
	}
}
