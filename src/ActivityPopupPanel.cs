/*
 * Builds the activity popup each time it is enabled. It clears the parent, and a coroutine creates
 * one Activity entry per configured ActivityModel, one per frame. It then appends a final "more"
 * entry and lays out the grid. Each entry combines config data (name, icon, max plays) with the
 * player's saved play count for the same id. The close and navigation handlers hide this popup and
 * its black background through PanelController, and the navigation handlers then open another
 * popup.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ActivityPopupPanel : MonoBehaviour {
	
	/// <summary>
	/// Set in Awake, so it refers to whichever instance woke last. Nothing here resets it when that
	/// instance is destroyed.
	/// </summary>
	public static ActivityPopupPanel main;	//实例
	
	public Transform activityParent;
	public GameObject activityPrefab;

	public GameObject moreActivityPrefab;
	
	void Awake(){
		main = this;
	}
	
	// Use this for initialization
	void Start () {
	}

	void OnEnable(){
		GameObjectUtil.DestroyChildren (activityParent);
		List<ActivityModel> activityList = ConfigContext.GetInstance().GetAllActivityModel();
		StartCoroutine(UpdateActivity(activityList));
	}

	private IEnumerator UpdateActivity(List<ActivityModel> models){
		// The first entry appears one frame after OnEnable, and each later entry waits another
		// frame, so n activities take about n+1 frames.
		yield return null;
		foreach (ActivityModel model in models) {
			GameObject go = CreateActivity();
			if (go != null) {
				go.transform.parent = activityParent;
				go.transform.localScale = Vector3.one;
				setActivityUI (go, model);
				yield return null;
			}
		}
        // The extra entry is added after every activity entry. The grid is repositioned only once,
        // after all children exist.
        GameObject moreGO = GameObject.Instantiate(moreActivityPrefab) as GameObject;
        moreGO.transform.parent = activityParent;
        moreGO.transform.localScale = Vector3.one;
		activityParent.GetComponent<UIGrid>().Reposition();
	}
	
	private void setActivityUI(GameObject go,ActivityModel model){
        //设置对应的活动Id
		go.GetComponent<Activity>().setId(model.Id);
        go.GetComponent<Activity>().setActivityName(model.getName());
        go.GetComponent<Activity>().setAwardSprite(model.getPrize());
        //设置活动的背景图标
        go.GetComponent<Activity>().setBgSprite(model.getIcon());
		
		ActivityModel pModel = PlayerSession.getInstance().GetActivityModelById(model.Id);
        //设置剩余次数
		int leftTimes = model.getMaxPlayTimes() - pModel.PlayTimes;
		if(leftTimes <= 0){
			leftTimes = 0;
		}
		go.GetComponent<Activity>().setLeftPlayTimesLabel(leftTimes);
	}
	
	private GameObject CreateActivity(){
		GameObject go = Instantiate(activityPrefab) as GameObject;
		return go;
	}
	
	#region  按钮相应
	void ClosePopupHandler(GameObject go){
		MusicManager.GetInstance().PlayUIAudio(14024);
		PanelController.getInstance().HidePopup(PanelController.UIPanelEnum.ActivityMenuPanel);
		PanelController.getInstance().HideBlackBackGround();
	}

	public void ClosePanel()
	{
		MusicManager.GetInstance().PlayUIAudio(14024);
		PanelController.getInstance().HidePopup(PanelController.UIPanelEnum.ActivityMenuPanel);
		PanelController.getInstance().HideBlackBackGround();
	}

	/// <summary>
	/// Swaps this popup for the duty popup and shows the black background again. Only after that
	/// does it send the notification to show the sign items.
	/// </summary>
	void SignInHandler(GameObject go){
		PanelController.getInstance().HidePopup(PanelController.UIPanelEnum.ActivityMenuPanel);
		PanelController.getInstance().HideBlackBackGround();
		PanelController.getInstance().DisplayPopup(PanelController.UIPanelEnum.DutyMenuPanel);
		PanelController.getInstance().ShowBlackBackGround();

		NotifyUtil.SendNotifyToUI(GamePlayPanelEnum.OnShowSignItems, null);
	}
	void BIgBagGiftHandler(GameObject go){
		PanelController.getInstance().HidePopup(PanelController.UIPanelEnum.ActivityMenuPanel);
		PanelController.getInstance().HideBlackBackGround();
		PanelController.getInstance().DisplayPopup(PanelController.UIPanelEnum.BargainGiftMenuPanel);
		PanelController.getInstance().ShowBlackBackGround();
	}
	#endregion
}
