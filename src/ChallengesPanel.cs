/*
 * Drives a tabbed challenges popup: four tab buttons each switch on one content page and hide the
 * rest, while the selected button's sprite turns yellow and the others red. Start fills two
 * string-keyed dictionaries, one of pages and one of button sprites, then wires the click
 * handlers. Every tab handler runs ShowOneGameObject and then ChangeButtonColor with the same key,
 * so its key must match one added in AddGameObjectToDic. Opening the panel always lands on the
 * daily quest tab.
 */
using UnityEngine;
using P31RestKit;
using System.Collections.Generic;

public class ChallengesPanel : MonoBehaviour {

	public Transform closeButton;

	//daily quest
	public Transform dailyQuestButton;
	public GameObject dailyQuestGameObject;

	//greetings collection
	public Transform greetingsCollectionButton;
	public GameObject greetingsCollectionGameObject;

	//get tiles
	public Transform getTilesButton;
	public GameObject getTilesGameObject;

	//red bags
	public Transform redBagsButton;
	public GameObject redBagsGameObject;

	//可挑战目标页面
	public Dictionary<string,GameObject> challengesDic=new Dictionary<string,GameObject>();

	//按钮
	public Dictionary<string,UISprite> buttonDic=new Dictionary<string,UISprite>();
	
	void Start () {
		AddGameObjectToDic();
		UIEventListener.Get(closeButton.gameObject).onClick+=ClosePopupHandler;
	
		UIEventListener.Get(dailyQuestButton.gameObject).onClick+=ShowDailyQuestHandler;
		UIEventListener.Get(greetingsCollectionButton.gameObject).onClick+=ShowGreetingsCOllectionHandler;
		UIEventListener.Get(getTilesButton.gameObject).onClick+=ShowGetTilesHandler;
		UIEventListener.Get(redBagsButton.gameObject).onClick+=ShowRedBagsHandler;
		
		// Selects the daily quest tab once the dictionaries exist. On first activation Unity runs
		// OnEnable before Start, while both dictionaries are still empty, so that earlier call
		// changes nothing.
		ShowDailyQuestHandler(dailyQuestButton.gameObject);
	}

	void OnEnable(){
		// Every later re-enable resets the popup to the daily quest tab.
		ShowDailyQuestHandler(dailyQuestButton.gameObject);
	}

	//添加页面到字典
	private void AddGameObjectToDic(){
		// Clearing first lets the method run again without Add throwing on duplicate keys.
		// Unassigned pages are skipped, so their tabs then show no page.
		challengesDic.Clear();
		if(dailyQuestGameObject!=null){
			challengesDic.Add("dailyQuest",dailyQuestGameObject);
		}
		if(greetingsCollectionGameObject!=null){
			challengesDic.Add("greetingsCollection",greetingsCollectionGameObject);
		}
		if(getTilesGameObject!=null){
			challengesDic.Add("getTiles",getTilesGameObject);
		}
		if(redBagsGameObject!=null){
			challengesDic.Add("redBags",redBagsGameObject);
		}

		//添加按钮到字典
		buttonDic.Clear();
		if(dailyQuestButton!=null){
			buttonDic.Add("dailyQuest",dailyQuestButton.GetComponent<UISprite>());
		}
		if(dailyQuestButton!=null){
			buttonDic.Add("greetingsCollection",greetingsCollectionButton.GetComponent<UISprite>());
		}
		if(dailyQuestButton!=null){
			buttonDic.Add("getTiles",getTilesButton.GetComponent<UISprite>());
		}
		if(dailyQuestButton!=null){
			buttonDic.Add("redBags",redBagsButton.GetComponent<UISprite>());
		}
	}

	//关闭
	private void ClosePopupHandler(GameObject go){
		MusicManager.GetInstance().PlayUIAudio(14024);
		// Hides this popup and then the dimmed background behind it.
		PanelController.getInstance().HidePopup(PanelController.UIPanelEnum.ChallengePanel);
		PanelController.getInstance().HideBlackBackGround();
	}

	//显示每日任务UI
	private void ShowDailyQuestHandler(GameObject go){
		ShowOneGameObject("dailyQuest");
		ChangeButtonColor("dailyQuest");
	}

	//显示图鉴收集UI
	private void ShowGreetingsCOllectionHandler(GameObject go){
		ShowOneGameObject("greetingsCollection");
		ChangeButtonColor("greetingsCollection");
	}

	//显示小纸片UI
	private void ShowGetTilesHandler(GameObject go){
		ShowOneGameObject("getTiles");
		ChangeButtonColor("getTiles");
	}

	//显示红包UI
	private void ShowRedBagsHandler(GameObject go){
		ShowOneGameObject("redBags");
		ChangeButtonColor("redBags");
	}

	//显示收到的页面
	private void ShowOneGameObject(string key){
		// Hides every page first; a key with no entry leaves all pages hidden.
		foreach(GameObject go in challengesDic.Values){
			go.SetActive(false);
		}
		if(challengesDic.ContainsKey(key)){
			challengesDic[key].SetActive(true);
		}
	}

	//改变按钮颜色
	private void ChangeButtonColor(string key){
		foreach(UISprite sprite in buttonDic.Values){
			// Resets every tab to the red sprite, and then only the matching key's button is set
			// yellow.
			sprite.spriteName="Player_RedButton";
		}
		if(buttonDic.ContainsKey(key)){
			buttonDic[key].spriteName="Player_YellowButton";
		}
	}
}
