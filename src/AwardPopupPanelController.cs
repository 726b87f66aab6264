/*
 * Creates the award popup's three sub-panels lazily and switches them on and off. ShowPanel looks
 * a panel up in panelDic and reactivates it, or instantiates its prefab, parents it under
 * panelParent and stores it. HidePanel only deactivates a panel already stored. The static
 * accessor returns whichever instance last ran Awake, and Start opens the achievement panel by
 * default.
 */
using UnityEngine;
using System.Collections.Generic;

public class AwardPopupPanelController : MonoBehaviour {
	private static AwardPopupPanelController instance = null;	//实例
	
	private Dictionary<UIPanelEnum, GameObject> panelDic;
	
	public Transform panelParent;
	public GameObject achievePanelPrefab;
	public GameObject rankingListPrefab;
	public GameObject playerStauePrefab;
	
	
	public static AwardPopupPanelController getInstance()
	{
		return instance;
	}
	
	void Awake () {
		instance = this;
		// The dictionary is built in Awake, before any scene object's Start, so a Start that calls
		// ShowPanel or HidePanel finds it ready.
		panelDic = new Dictionary<UIPanelEnum, GameObject> ();
	}
	
	// Use this for initialization
	void Start () {
		ShowPanel(UIPanelEnum.AchievePanel);
	}

	public enum UIPanelEnum {
		AchievePanel,					//成就
		RankingListPanel,				//排行榜
		PlayerStauePanel,				//玩家状态
	}
	
	public bool HidePanel(UIPanelEnum type) {
		GameObject go = GetGameObject(type);
		if(go != null){
			go.SetActive(false);
			return true;
		}
		return false;
	}

	/// <summary>
	/// 显示面板
	/// </summary>
	public bool ShowPanel(UIPanelEnum type) {
		//首先从已经加载的面板中查找，有的话就直接返回
		GameObject go = GetGameObject(type);
		if (go != null) {
			ShowEffect(go);
			return true;
		}	
		//不然的话就创建该面板，并添加到字典中
		GameObject panelGameObject = CreateGameObject(type);
		if (panelGameObject != null) {
			// The panel is deactivated before it is reparented and activated last, so the final
			// activation runs its OnEnable with the panel already under panelParent.
			panelGameObject.SetActive(false);
			// Setting parent keeps the world position, so the prefab's local offset is saved and
			// restored to keep it relative to panelParent; the scale is reset to one.
			Vector3 pos = panelGameObject.transform.localPosition;
			panelGameObject.transform.parent = panelParent;
			panelGameObject.transform.localPosition = pos;
			panelGameObject.transform.localScale = Vector3.one;
			ShowEffect(panelGameObject);
			panelDic[type] = panelGameObject;
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// 从字典中查找面板
	/// </summary>
	GameObject GetGameObject(UIPanelEnum type) {
		// Returns null for a type not created yet, which is how ShowPanel decides to instantiate
		// it.
		foreach (KeyValuePair<UIPanelEnum, GameObject> p in panelDic) {			
			
			if (p.Key.Equals(type)) {
				return p.Value;
			}
		}
		return null;
	}
	
	/// <summary>
	/// 创建一个游戏物体
	/// </summary>
	GameObject CreateGameObject(UIPanelEnum type) {
		GameObject panelGameObject = null;
		// An enum value without a case leaves the result null, and ShowPanel then returns false.
		switch (type) {
		case UIPanelEnum.AchievePanel:
			panelGameObject = Instantiate(achievePanelPrefab) as GameObject;
			break;
		case UIPanelEnum.PlayerStauePanel:
			panelGameObject = Instantiate(playerStauePrefab) as GameObject;
			break;
		case UIPanelEnum.RankingListPanel:
			panelGameObject = Instantiate(rankingListPrefab) as GameObject;
			break;
		}
		return panelGameObject;
	}
	
	/// <summary>
	/// 显示效果
	/// </summary>
	void ShowEffect(GameObject go) {		
		go.SetActive(true);
	}
	
}
