/*
 * Lists daily quests one at a time. On enable it destroys old rows, and a coroutine creates a
 * single row for the first quest whose prize is unclaimed. When all prizes are claimed, it shows
 * the last quest with a congratulations label instead.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DailyQuestPanel : MonoBehaviour {
	
	public Transform panelParent;
	public GameObject dailyQuestPrefab;
	public Transform flyEndPoint;
	public Transform flyParent;
	
	public GameObject congratulations;
	public UILabel finishcount;
	
	private static DailyQuestPanel _instance;
	
	void Awake(){
		// Each Awake overwrites the static instance, so GetInstance returns the most recently
		// awoken panel.
		_instance=this;
	}
	
	public static DailyQuestPanel GetInstance(){
		return _instance;
	}
	
	void OnEnable() {
		UpdateModel();
	}
	
	public void UpdateModel(){
		GameObjectUtil.DestroyChildren(panelParent);
		List<DailyQusetModel> models=PlayerSession.getInstance().GetDailyQuest3List();
		StartCoroutine(UpdateModel(models));
	}
	
	IEnumerator UpdateModel(List<DailyQusetModel> models){
		yield return null;
		
		//设置完成数量
		finishcount.text=models.Count.ToString();
		//显示恭喜文本
		congratulations.SetActive(true);
		
		// With 3 quests and only the first claimed, the loop shows quest index 1 and sets the
		// count to 1. With all 3 claimed, it shows the last quest and the count stays 3. An empty
		// list leaves the count at 0 with the congratulations label shown.
		for(int i=0;i<models.Count;i++){
			
			if(models[i].IsGetPrize==1){
				
				if(i==models.Count-1){
					CreateDutyUI(models,i);
				}else{
					continue;
				}
				
			}else{
				
				//设置完成数量
				finishcount.text=i.ToString();
				//隐藏恭喜文本
				congratulations.SetActive(false);
				CreateDutyUI(models,i);
				yield return null;
				break;
			}
		}
		
	}
	
	private void CreateDutyUI(List<DailyQusetModel> models, int i){
		GameObject go=CreatePrefab();
		if(go!=null){
			go.transform.parent=panelParent;
			go.transform.localScale=Vector3.one;
			go.SetActive(true);
			
			DailyQusetModel configModel=ConfigContext.GetInstance().GetDailyQuestModelById(models[i].Id);
			go.GetComponent<DailyQuestUI>().ChangeUI(models[i],configModel);
			go.GetComponent<DailyQuestUI>().SetFlyEndPoint(flyEndPoint.transform.localPosition,flyParent,flyParent.GetComponent<UIPanel>());
			panelParent.GetComponent<UIGrid>().Reposition();
			
			
		}
	}
	
	private GameObject CreatePrefab(){
		GameObject go=GameObject.Instantiate(dailyQuestPrefab)as GameObject;
		return go;
	}
}
