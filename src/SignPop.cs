/*
 * Runs the daily sign-in popup and acts as a static singleton set in Awake. Each OnEnable staggers
 * three clouds, sets the sign button from IsSignIn, destroys the old cells and rebuilds one
 * SignList per player sign-in model over successive frames. Cells talk back through three hooks:
 * resetSignListEvent for background resets, the make-up callback that ShowBuQian stores and
 * DoBuQianHandler runs, and doMySignInOver after a normal sign-in.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class SignPop : MonoBehaviour {

	public static SignPop instance = null;
	public static SignPop GetInstance() {
		return instance;
	}

	public Transform panelParent;
	public Transform panelNextThreeDaysParent;
	public GameObject prefab;

	public Transform signInButton;
	public Transform canNotSignInButton;

	public UISprite buQianIcon;
	public UILabel buQianLabel;
	public Transform buQianButton;
	public Transform canNotBuQianButton;

    public Transform flyEndPoint;

    /// <summary>
    /// Local positions for the cells by index. It needs at least as many entries as there are
    /// sign-in models, or UpdateModel throws on the index.
    /// </summary>
    public Vector3[] myLoactionPositions;

	/// <summary>
	/// ShowCloud0 to ShowCloud2 index this list, so it must hold at least three entries.
	/// </summary>
	public List<GameObject> cloudList = new List<GameObject>();

	public delegate void RestSignListBG();
	public event RestSignListBG resetSignListEvent;

	public delegate bool SignListBuQian();
	private SignListBuQian _signListBuQianFuc;
	public SignListBuQian SignListBuQianFuc{
		get{return _signListBuQianFuc;}
		set{_signListBuQianFuc = value;}
	}

	public delegate void SignInOverDelegate();
	public SignInOverDelegate doMySignInOver;

	void Awake(){
		instance = this;
	}

	// Use this for initialization
	void Start () {
		UIEventListener.Get (buQianButton.gameObject).onClick += TotalSignListBuQianHandler;

		UIEventListener.Get (signInButton.gameObject).onClick += SignInHandler;
	}

	void Disable(){
		resetSignListEvent = null;
	}
	
	void TotalSignListBuQianHandler(GameObject go){
        MusicManager.GetInstance().PlayUIAudio(SFX.Button);
        DoBuQianHandler ();
	}

	public void DoBuQianHandler(){
		// The callback is cleared only when make-up succeeds, so a failed purchase leaves the
		// button live for another try.
		if (SignListBuQianFuc != null && SignListBuQianFuc ()) {
			SignListBuQianFuc = null;
			buQianButton.gameObject.SetActive(false);
			canNotBuQianButton.gameObject.SetActive(true);
		}
	}

	void SignInHandler(GameObject go){
        MusicManager.GetInstance().PlayUIAudio(SFX.Button);
        // Does nothing when today is already signed. The flag is set to 1 first, so later taps
        // fall through.
        if (PlayerSession.getInstance ().PlayerInfo.IsSignIn ==  0) {
			PlayerSession.getInstance ().SaveToDayHaveSignIn(1);
			// Uses the same loop mapping as SignList.UpdateUI, so the reward matches the cell
			// marked as today.
			int dayIndex = (PlayerSession.getInstance().PlayerInfo.SignInDays - 1) % MyParameter.signInLoopDays + 1;
			PlayerSession.getInstance().SaveHaveSignInByDay(dayIndex);
			SignInModel signInModel = ConfigContext.GetInstance().GetSignInModelByDay(dayIndex);
			BuyAndRechargeUtil.SaveItem (signInModel.getPrizeItemId(), signInModel.getPrizeItemCount());
			DataEyeEvent.GetInstance().ItemStatistics(ItemStatisticalWayEnum.Get, (ItemTypeStaticEnum)signInModel.getPrizeItemId(), string.Empty, signInModel.getPrizeItemCount(), 1, VirtualMoneyEnum.Star, ItemStatisticalReasonEnum.SignReward);                    
            DataEyeEvent.GetInstance().VirtualMonetaryProduceStatistics(VirtualGoodsSourceStatisticalTypeEnum.Produce, VirtualMoneyReason.Sign, (VirtualMoneyEnum)signInModel.getPrizeItemId(), signInModel.getPrizeItemCount(), PlayerSession.getInstance().GetItemModelById(signInModel.getPrizeItemId()).getCount());
			
			AchievementController.getInstance().ChangeSignInDaysAchieve(1);
			canNotSignInButton.gameObject.SetActive(true);
			signInButton.gameObject.SetActive(false);

			if(doMySignInOver != null){
				doMySignInOver();
			}
			// Closing is delayed 1.5 seconds, which is longer than the cell's 0.6-second
			// fly-and-hide.
			Invoke("CloseThisPop", 1.5f);
		}
	}

	void CloseThisPop(){
		// If the popup was already closed, the pops are left alone, but the guide check below
		// still runs.
		if (gameObject.activeSelf){
            PopViewCloseControl.GetInstance().CloseAllPop();
        }
		if(PlayerSession.getInstance().PlayerInfo.IsFinishGuide == 1) MainMenuPanel.main.ShowCunZhangZhuFu();
	}

	void ShowCloud1(){
		cloudList[1].SetActive(true);
	}

	void ShowCloud0(){
		cloudList[0].SetActive(true);
	}

	void ShowCloud2(){
		cloudList[2].SetActive(true);
	}
	void OnEnable(){
		// The clouds appear at 0, 0.6 and 1.2 seconds after each enable.
		Invoke ("ShowCloud0", 0f);
		Invoke ("ShowCloud1", 0.6f);
		Invoke("ShowCloud2", 1.2f);
		if (PlayerSession.getInstance ().PlayerInfo.IsSignIn == 0) {
			canNotSignInButton.gameObject.SetActive(false);
			signInButton.gameObject.SetActive(true);
		}else {
			canNotSignInButton.gameObject.SetActive(true);
			signInButton.gameObject.SetActive(false);
		}

		GameObjectUtil.DestroyChildren(panelParent);
		GameObjectUtil.DestroyChildren (panelNextThreeDaysParent);
		resetSignListEvent = null;
		List<SignInModel> models = PlayerSession.getInstance().GetAllSignInModelList();
		StartCoroutine(UpdateModel(models));
	}

	IEnumerator UpdateModel(List<SignInModel> models){
		// Waits one frame first, then adds one cell per frame. The first four cells go under
		// panelParent and the rest under panelNextThreeDaysParent, each with a fly target relative
		// to its own parent.
		yield return null;
        for (int i = 0; i < models.Count; i++)
        {
            GameObject go = CreatePrefab();
            if (go == null){
                continue;
            }
            if (i < 4)
            {
                go.transform.parent = panelParent;
                go.GetComponent<SignList>().SetFlyEndPoint(flyEndPoint.localPosition, panelParent.localPosition);
            }
            else
            {
                go.transform.parent = panelNextThreeDaysParent;
                go.GetComponent<SignList>().SetFlyEndPoint(flyEndPoint.localPosition, panelNextThreeDaysParent.localPosition);
            }

			go.transform.localScale = Vector3.one;
            go.transform.localPosition = myLoactionPositions[i];

            go.SetActive(true);
            go.GetComponent<SignList>().UpdateUI(models[i]);
			// Each rebuild adds the new cells to the event after OnEnable clears the old ones;
			// Disable's clear is never called by Unity.
			resetSignListEvent += go.GetComponent<SignList>().RestBackGround;
			yield return null;
		}
	}
	
	GameObject CreatePrefab(){
		GameObject obj = Instantiate(prefab) as GameObject;
		return obj;
	}

	public void ShowBuQian(int signId, SignListBuQian fuction){
		// The callback is stored even when make-up is not allowed, and the button swap below
		// decides which button shows.
		SignListBuQianFuc = fuction;
		SignInModel configModel = ConfigContext.GetInstance().GetSignInModelById(signId);
		SignInModel playerModel = PlayerSession.getInstance().GetSignInModelById(signId);

		int cosItemId = configModel.getBuQianCostItemId();
		ItemModel item = ConfigContext.GetInstance().GetItemById(cosItemId);
		buQianIcon.spriteName = item.getIcon();
		int cosItemCount = configModel.getBuQianCostCount();
		buQianLabel.text = cosItemCount.ToString();

		// Make-up eligibility comes from the player's model, while the icon and cost come from
		// config.
		if (playerModel.IsCanBuQian == 1) {
			buQianButton.gameObject.SetActive(true);
			canNotBuQianButton.gameObject.SetActive(false);
		} else {
			buQianButton.gameObject.SetActive(false);
			canNotBuQianButton.gameObject.SetActive(true);
		}

	}

	public void DoResetSignListBG(){
		resetSignListEvent ();
	}
}
