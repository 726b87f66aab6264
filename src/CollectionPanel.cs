/*
 * Rebuilds the collection list each time the panel is enabled. Old rows are destroyed, then a
 * coroutine instantiates one prefab row per player collection entry and lets each row fill itself
 * from its id.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CollectionPanel : MonoBehaviour {
	
	public Transform panelParent;
	public GameObject prefab;
	
	void OnEnable() {
		GameObjectUtil.DestroyChildren(panelParent);
		List<CollectionModel> models=PlayerSession.getInstance().GetCollectionList();
		StartCoroutine(UpdateModel(models));
	}
	
	IEnumerator UpdateModel(List<CollectionModel> models){
		yield return null;
		for(int i=0;i<models.Count;i++){
			GameObject go=CreatePrefab();
			if(go!=null){
				go.transform.parent=panelParent;
				go.transform.localScale=Vector3.one;
				go.SetActive(true);
				
				// The id must be set before ChangeThisUI, because that method looks up both models
				// by it.
				go.GetComponent<CollectionUI>().setId(models[i].Id);
				go.GetComponent<CollectionUI>().ChangeThisUI();
				yield return null;
			}
		}
		// Rows are added one per frame, and the grid is repositioned once after the last row.
		panelParent.GetComponent<UIGrid>().Reposition();
	}


	private GameObject CreatePrefab(){
		GameObject go=GameObject.Instantiate(prefab)as GameObject;
		return go;
	}

}
