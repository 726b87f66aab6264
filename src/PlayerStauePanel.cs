/*
 * Fills the player info popup each time it is enabled with the level, experience within the
 * current level, an id rendered through SixtyTwoScale, the name and an experience bar, read from
 * PlayerSession and the level table in ConfigContext. It then rebuilds the title list: ShowTitles
 * clears tracked entries and child objects, sorts achievements by ShowOrder and passes them to the
 * UpdateModel coroutine. The entries created are kept in myTitlesPrefabUIList so
 * UpdateTitlesInPlayerInfo can refresh them without a rebuild.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Linq;
using System.Collections.Generic;

public class PlayerStauePanel : GameBasePanel {

	public UILabel levelLabel;
	public UILabel currentExpLabel;
	public UILabel upgradeExpLabel;
	public UILabel nowTitleLabel;
	public UILabel nowIdLabel;
	public UISprite expBar;

	public UILabel[] titleNameList;
	public UISprite[] titleBGList;
	public UILabel playerNameLabel;

	private GUIStyle myGUIStyle;

	public Transform panelParent;
	public GameObject titlePrefab;

	private List<TitlesPrefabUI> myTitlesPrefabUIList = new List<TitlesPrefabUI>();

	void Awake() {
		myGUIStyle = new GUIStyle ();
		myGUIStyle.normal.background = null;
		myGUIStyle.normal.textColor = new Color (1.0f, 0.0f, 0.0f);
		myGUIStyle.fontSize = 20;
	}
	
	void OnEnable() {
		ShowPlayerStatueInfo ();
	}
	
	void ClosePopupHandler(GameObject go) {
		MusicManager.GetInstance().PlayUIAudio(GameUISoundEnum.ClickButton);
		PanelController.getInstance ().HidePopup (PanelController.UIPanelEnum.PlayerInfoPanel);
		PanelController.getInstance().HideBlackBackGround();
	}
	
	private void ShowPlayerStatueInfo() {
		int level = PlayerSession.getInstance().PlayerInfo.PlayerLevel;
		levelLabel.text = level.ToString();
		int currentExp = PlayerSession.getInstance ().PlayerInfo.PlayerExp;
		PlayerLvModel Nowmodel = ConfigContext.GetInstance().GetPlayerLvModelByLv(level);
		// Subtracts the experience still missing to TotalMaxExp from MaxExp to get progress inside
		// this level: MaxExp 100, TotalMaxExp 300 and currentExp 250 give 100 - 50 = 50.
		int nowLvModel = Nowmodel.MaxExp - (Nowmodel.TotalMaxExp - currentExp);
		currentExpLabel.text = nowLvModel.ToString ();
		upgradeExpLabel.text = Nowmodel.MaxExp.ToString ();
		int playerId = PlayerSession.getInstance ().PlayerInfo.PlayerId;
		// The id label is written only for positive ids; otherwise it keeps whatever text it
		// already had.
		if (playerId > 0) {
			SixtyTwoScale sixtyTwoScale = new SixtyTwoScale (Convert.ToInt64 (playerId));
			nowIdLabel.text = sixtyTwoScale.ToString ();
		}
		playerNameLabel.text = PlayerSession.getInstance().PlayerInfo.PlayerName;
		// With no progress the bar is hidden rather than drawn at width 0; otherwise it reaches
		// 178 at a full level, and multiplying before the integer division keeps precision, so 50
		// of 100 gives 178*50/100 = 89.
		if(nowLvModel == 0) {
			expBar.gameObject.SetActive(false);
		}else {
			expBar.width = (178 * nowLvModel / Nowmodel.MaxExp);
			expBar.gameObject.SetActive(true);
		}
		ShowTitles ();
	}

	public void ShowTitles() {
		myTitlesPrefabUIList.Clear ();
		GameObjectUtil.DestroyChildren (panelParent);
		List<AchieveModel> achieveList = PlayerSession.getInstance ().GetAllAchieveModel ();
		List<AchieveModel> models = achieveList.OrderBy (s => s.ShowOrder).ToList ();
		StartCoroutine (UpdateModel (models));
	}

	private IEnumerator UpdateModel(List<AchieveModel> models) {
		// Waits a frame so the children destroyed by ShowTitles are gone before new entries are
		// added, then yields after each entry to spread creation over frames.
		yield return null;
		int flag = 0;
		for (int i = 0; i < models.Count; i++) {
			if(models[i].IsFinish == 0) {
				continue;
			}
			GameObject go = CreatePrefab();
			
			if (go != null) {
				go.transform.parent = panelParent;
				go.transform.localScale = Vector3.one;
				go.SetActive(true);
				if(flag == 6) {
					panelParent.GetComponent<UITable>().Reposition();
				}
				go.GetComponent<TitlesPrefabUI>().setId(models[i].Id);
				go.GetComponent<TitlesPrefabUI>().ChangeThisUI();
				myTitlesPrefabUIList.Add(go.GetComponent<TitlesPrefabUI>());
				yield return null;
			}
		}
		panelParent.GetComponent<UITable>().Reposition();
	}

	private GameObject CreatePrefab() {
		GameObject go = Instantiate (titlePrefab) as GameObject;
		return go;
	}

	/// <summary>
	/// 不显示隐藏成就称号
	/// </summary>
	private List<AchieveModel> UpdateShowAchieveList() {
		List<AchieveModel> showList = new List<AchieveModel>();
		List<AchieveTypeModel> allAchieveType = ConfigContext.GetInstance().GetAllAchieveTypeModel();
		for(int i = 0;i < allAchieveType.Count;i ++) {
			AchieveModel firstAchieve = PlayerSession.getInstance().GetAchieveModelById(allAchieveType[i].FirstAchieveId);
			if(firstAchieve != null) {
				showList.Add(firstAchieve);
			}
		}
		return showList;
	}

	/// <summary>
	/// Refreshes only entries the coroutine has already added; it creates or removes none.
	/// </summary>
	public void UpdateTitlesInPlayerInfo() {
		for (int i = 0; i < myTitlesPrefabUIList.Count; i++) {
			myTitlesPrefabUIList[i].ChangeThisUI();
		}
	}
}
