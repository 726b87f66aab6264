/*
 * Shows a leaderboard of either score or collection count, chosen by rankType. On enable it clears
 * old rows and starts LoadingRankList, which waits until the login proxy is idle, then requests
 * the matching list with CreateRankList as the completion callback. CreateRankList fills the
 * summary labels from PlayerSession and restarts UpdateTop20, which instantiates one OneRankList
 * row per entry, one per frame.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class RankListPanel : GameBasePanel {

	public UILabel maxScoreLabel;
	public UILabel myRankListLabel;
	public UILabel distanceBecomeNumberOneLabel;
	public UILabel bateLabel;

	public Transform panelParent;
	public GameObject oneRankListPrefab;
	public UILabel myNickName;
	public RankTypeEnum rankType = RankTypeEnum.Score;

	void OnEnable() {
		GameObjectUtil.DestroyChildren (panelParent);
		UpdateRankListInfo ();
	}

	private void UpdateRankListInfo() {
		StartCoroutine("LoadingRankList");
	}

	private IEnumerator LoadingRankList() {
		// Polls once per frame so that a request already running on the shared proxy finishes
		// before a new one is sent.
		while (LoadingController.Instance.loginProxy.GetIsBusy()) {
			yield return null;
		}
		if (rankType == RankTypeEnum.Score) {
			LoadingController.Instance.loginProxy.DownLoadRankingList (NetworkUtil.HTTP_SERVER_URL, new LoginProxy.DoDownLoadRankListFinish(CreateRankList));
		}else if (rankType == RankTypeEnum.RedBag) {
			LoadingController.Instance.loginProxy.DownLoadRedBagList (NetworkUtil.HTTP_SERVER_URL, new LoginProxy.DoDownLoadRankListFinish(CreateRankList));
		}
		yield return null;
	}

	private void CreateRankList() {
		if (rankType == RankTypeEnum.Score) {
 			maxScoreLabel.text = PlayerSession.getInstance().PlayerInfo.MaxCount.ToString();
		}
		else if (rankType == RankTypeEnum.RedBag) {
			maxScoreLabel.text = PlayerSession.getInstance().PlayerInfo.CollectionCount.ToString();
		}
		if(myNickName != null) {
			myNickName.text = PlayerSession.getInstance().PlayerInfo.PlayerName;
		}
		List<RankListModel> rankmodels = PlayerSession.getInstance ().GetTop20List ();
		// Rows are sorted by rank number, so models[0] is the top entry that the distance labels
		// use; the list must hold at least one entry.
		List<RankListModel> models = rankmodels.OrderBy (s => s.getNumber ()).ToList ();
		// MyRankList 0 means unranked: the distance shown is the leader's full score and the
		// percentage is fixed at 0%.
		if (PlayerSession.getInstance().MyRankList == 0) {
			myRankListLabel.text = "未上榜";
			bateLabel.text = "0%";
			distanceBecomeNumberOneLabel.text = models[0].getScore ().ToString();
		}else if (PlayerSession.getInstance().MyRankList > 20) {
			AlertTextModel model = ConfigContext.GetInstance().GetAlertTextById(12027);
			myRankListLabel.text = model.getText();
			if (rankType == RankTypeEnum.Score)
				distanceBecomeNumberOneLabel.text = (models [0].getScore () - PlayerSession.getInstance().PlayerInfo.MaxCount).ToString ();
			else if (rankType == RankTypeEnum.RedBag)
				distanceBecomeNumberOneLabel.text = (models [0].getScore () - PlayerSession.getInstance().PlayerInfo.CollectionCount).ToString () + "个";
			// Share of players ranked below, truncated: AllPlayerCount 1000 and MyRankList 50 give
			// (1000-50)/1000 = 0.95, shown as 95%.
			bateLabel.text = ((int)(100.0f*((float)(PlayerSession.getInstance().AllPlayerCount - PlayerSession.getInstance().MyRankList) / (float)PlayerSession.getInstance().AllPlayerCount))) + "%";
		}else {
			myRankListLabel.text = PlayerSession.getInstance().MyRankList.ToString();
			if (rankType == RankTypeEnum.Score)
				distanceBecomeNumberOneLabel.text = (models [0].getScore () - PlayerSession.getInstance().PlayerInfo.MaxCount).ToString ();
			else if (rankType == RankTypeEnum.RedBag)
				distanceBecomeNumberOneLabel.text = (models [0].getScore () - PlayerSession.getInstance().PlayerInfo.CollectionCount).ToString () + "个";
			bateLabel.text = ((int)(100.0f*((float)(PlayerSession.getInstance().AllPlayerCount - PlayerSession.getInstance().MyRankList) / (float)PlayerSession.getInstance().AllPlayerCount))) + "%";
		}
		// Stops a still-running UpdateTop20, started by name so this string-based stop reaches it,
		// before clearing rows, so two runs never add rows to the same grid.
		StopCoroutine ("UpdateTop20");
		GameObjectUtil.DestroyChildren (panelParent);
		StartCoroutine ("UpdateTop20", models);
	}

	
	private IEnumerator UpdateTop20(List<RankListModel> models) {
		yield return null;
		for (int i = 0; i < models.Count; i++) {
			GameObject go = CreateTop20();
			
			if (go != null) {
				go.transform.parent = panelParent;
				go.transform.localScale = Vector3.one;
				setTop20UI(go, models[i]);
				yield return null;
				// Repositions after each row's frame yield so rows are laid out as they arrive;
				// the final call also covers an empty list.
				panelParent.GetComponent<UIGrid>().Reposition();
			}
		}
		panelParent.GetComponent<UIGrid>().Reposition();
	}
	
	private void setTop20UI(GameObject go, RankListModel model) {
		go.GetComponent<OneRankList>().setRankNum (model.getNumber(), rankType);
		go.GetComponent<OneRankList>().setNickName(model.getNickName());
		go.GetComponent<OneRankList>().setScore(model.getScore());
	}
	
	private GameObject CreateTop20() {
		GameObject go = Instantiate (oneRankListPrefab) as GameObject;
		return go;
	}
}
