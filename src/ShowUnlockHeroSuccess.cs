/*
 * Shows the popup for a newly unlocked hero outfit: its name, its big icon and a 3D model under
 * heromodel posed like bestviewformodel. The sure button, the close button and both share
 * callbacks all end in CloseAndSaveAchieve. That method re-enables sharing, passes 1 to the role
 * unlock achievement and closes the popup. Sharing follows the same daily-prize choice as the
 * title popup.
 */
using UnityEngine;

public class ShowUnlockHeroSuccess : MonoBehaviour {

	public UILabel ClothesName;
	public UISprite clothesIcon;

	public Transform heromodel;
	public Transform bestviewformodel;

	public Transform sureButton;
	public Transform closeButton;
	public Transform shareButton;

	public GameObject GameIcon;

	// ---- 单例 ----
	private static ShowUnlockHeroSuccess instance = null;
	public static ShowUnlockHeroSuccess GetInstance() {
		return instance;
	}

	void Awake() {
		instance = this;
	}

	void Start () {
		UIEventListener.Get(closeButton.gameObject).onClick += SureButtonHandler;
		UIEventListener.Get(sureButton.gameObject).onClick += SureButtonHandler;
		UIEventListener.Get(shareButton.gameObject).onClick += ShareButtonHandler;
	}

	void SureButtonHandler(GameObject go){
		CloseAndSaveAchieve ();
	}

	void CloseAndSaveAchieve(){
		PlayerSession.getInstance ().isCanShareNow = true;
		// This runs on every close path, so the achievement is advanced on each close, including
		// the close that follows a share.
		AchievementController.getInstance ().ChangeRoleUnlockAchieve (1);
		if (PopViewGamePlayControl.getInstance () != null) {
			PopViewGamePlayControl.getInstance().CloseUnlockHeroSuccessPop();			
		}
	}

	void ShareButtonHandler(GameObject go) {
		if (!PlayerSession.getInstance ().isCanShareNow)
			return;
		PlayerSession.getInstance ().isCanShareNow = false;
		// If starting the share throws, the error is logged and the flag is restored, so the
		// player can tap share again.
		try{
		if (PlayerSession.getInstance ().PlayerInfo.IsGetEveryDaySharePrize == 0) {
			AndroidSDKManager.GetInstance().WeiChatShare(CloseAndSaveAchieve);
		} else {
			GameIcon.SetActive(true);
			sureButton.gameObject.SetActive(false);
			shareButton.gameObject.SetActive(false);
			AndroidSDKManager.GetInstance().CaptureScreenAndShare(0f, 0f, 1f, 1f, CloseAndSaveAchieve);
		}
		}catch(System.Exception e){
			Debug.Log("share error-->"+e);
			PlayerSession.getInstance ().isCanShareNow = true;
		}
	}

	public void ChangeUIInfo(ClothesModel configClothesModel){
		GameIcon.SetActive (false);
		sureButton.gameObject.SetActive (true);
		shareButton.gameObject.SetActive (true);
        if (ClothesName != null)
        {
            ClothesName.text = configClothesModel.getShowName();
        }
        if (clothesIcon != null)
        {
            clothesIcon.spriteName = configClothesModel.getBigIcon();
        }
		GameObject go = GameAssetPool.GetInstance ().GetPrefab (configClothesModel.getClothesName (), configClothesModel.getAssetPass ());

		// Clears heromodel's children through DestroyChildren before adding the new model. The
		// clone is kept inactive until its layer and pose have been copied.
		GameObjectUtil.DestroyChildren (heromodel);
		Transform obj = GameObjectUtil.InstantiateObject (go.transform);
		obj.transform.parent = heromodel;

		obj.gameObject.SetActive(false);
		int layer = heromodel.gameObject.layer;
		obj.gameObject.layer = layer;
		obj.transform.localPosition = bestviewformodel.localPosition;
		obj.transform.localRotation = bestviewformodel.localRotation;
        obj.transform.localScale = bestviewformodel.localScale;
		GameObjectUtil.CopyParentLayerToChildren (obj);
		obj.gameObject.SetActive(true);
		// Pops the whole popup in, from zero scale to one over 0.2 seconds.
		ScalePrize(gameObject, 0.2f, Vector3.one);
	}

	public void ScalePrize(GameObject go, float time, Vector3 maxScale){
		go.transform.localScale = Vector3.zero;
		TweenScale.Begin(go, time, maxScale);
	}
}
