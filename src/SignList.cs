/*
 * Renders one day cell of the sign-in calendar that SignPop builds. UpdateUI fills in the prize
 * icon and count. On today's cell it also registers SignInOverFuc with SignPop; on other days it
 * shows the signed or make-up state. Tapping the cell resets every cell's background through
 * SignPop, highlights this one and hands DoBuQian to SignPop, which calls it when its make-up
 * button is pressed.
 */
using UnityEngine;

public class SignList : MonoBehaviour {

	public UISprite prizeIcon;
    public UISprite flyIcon;
	public UILabel prizeNumLabel;
	public UILabel signDay;
	public UISprite haveSignIcon;

	public UISprite canBuQianIcon;
	public UISprite shengGuangSprite;
	public UISprite buQianInfoTransform;

	private int signId;
	private Vector3 flyEndPoint;

	public Color selectedColor;
	public Color defaultColor;

	private Color todayColor = new Color(0.996f, 0.996f, 0.5764f, 1f);
	private Color outLineColor = new Color(0.4549f, 0.4549f, 0.4549f, 1f);
	public string selectedSpriteName = "Bottom32x32_150";
	public string notSelectSpriteName = "Bottom32x32_150";

	// Use this for initialization
	void Start () {
		UIEventListener.Get (buQianInfoTransform.gameObject).onClick += BuQianHandler;
	}
	
	void BuQianHandler(GameObject go){
		SignPop.GetInstance ().DoResetSignListBG ();
		buQianInfoTransform.spriteName = selectedSpriteName;
		buQianInfoTransform.transform.GetComponent<UIWidget> ().color = selectedColor;
		SignPop.GetInstance ().ShowBuQian (signId, DoBuQian);
	}

	/// <summary>
	/// SignPop calls this method. It returns true only when Buy succeeds, after granting the prize,
	/// saving this day as signed and swapping the icons, so SignPop can disable its make-up button.
	/// </summary>
	bool DoBuQian(){
		SignInModel signInModel = ConfigContext.GetInstance ().GetSignInModelById (signId);
		if (BuyAndRechargeUtil.Buy (signInModel.getBuQianCostItemId (), signInModel.getBuQianCostCount (), SignPop.GetInstance ().DoBuQianHandler)) {
			BuyAndRechargeUtil.SaveItem (signInModel.getPrizeItemId (), signInModel.getPrizeItemCount ());
			PlayerSession.getInstance ().SaveHaveSignIn (signId);

			haveSignIcon.gameObject.SetActive (true);
			canBuQianIcon.gameObject.SetActive (false);
            FlyAnimation ();
			return true;
		}
		return false;
	}

	public void UpdateUI(SignInModel pModel){
		signId = pModel.Id;
		SignInModel configModel = ConfigContext.GetInstance ().GetSignInModelById (pModel.Id);
		int prizeId = configModel.getPrizeItemId ();
		ItemModel prizeItem = ConfigContext.GetInstance ().GetItemById (prizeId);
		prizeIcon.spriteName = prizeItem.getIcon ();
        flyIcon.spriteName = prizeItem.getIcon();
		int prizeCount = configModel.getPrizeItemCount ();
		prizeNumLabel.text = prizeCount.ToString ();
		
		// Maps the running day count onto the loop. With a 7-day loop, SignInDays 9 gives (8 % 7)
		// + 1 = 2. SignInDays 0 gives 0, because C# % keeps the sign of -1.
		int dayIndex = (PlayerSession.getInstance().PlayerInfo.SignInDays - 1) % MyParameter.signInLoopDays + 1;
		if(configModel.Day == 2 || configModel.Day == 7){
			shengGuangSprite.gameObject.SetActive(true);
		}else {
			shengGuangSprite.gameObject.SetActive(false);
		}
        if (dayIndex == configModel.Day) {
			// This is an assignment, not +=, so the last today-cell updated is the one SignPop
			// calls after signing in.
			SignPop.GetInstance().doMySignInOver = SignInOverFuc;
			buQianInfoTransform.spriteName = selectedSpriteName;
			buQianInfoTransform.transform.GetComponent<UIWidget>().color = selectedColor;
			signDay.text = "今天";
			signDay.color = todayColor;
			signDay.effectStyle = UILabel.Effect.Outline;
			signDay.effectColor = outLineColor;

			// Today's signed state comes from the player info flag, not from pModel.
			if(PlayerSession.getInstance().PlayerInfo.IsSignIn == 0){
				haveSignIcon.gameObject.SetActive(false);
			}else {
				haveSignIcon.gameObject.SetActive(true);
			}
			canBuQianIcon.gameObject.SetActive(false);
		}else {
			if(pModel.IsSignIn == 1){
				haveSignIcon.gameObject.SetActive(true);
				canBuQianIcon.gameObject.SetActive(false);
			}else if(pModel.IsCanBuQian == 1){
				haveSignIcon.gameObject.SetActive(false);
				canBuQianIcon.gameObject.SetActive(true);
			}else {
				haveSignIcon.gameObject.SetActive(false);
				canBuQianIcon.gameObject.SetActive(false);
			}
			signDay.text = "第"+configModel.Day+"天";
		}
	}

	public void RestBackGround(){
		buQianInfoTransform.spriteName = notSelectSpriteName;
		buQianInfoTransform.transform.GetComponent<UIWidget>().color = defaultColor;
	}

	public void SignInOverFuc(){
		
		haveSignIcon.gameObject.SetActive(true);
        FlyAnimation();
    }
	
	public void SetFlyEndPoint(Vector3 endPoint, Vector3 parentPoint){
        // Stores the target relative to the cell's parent; for example, end (100, 50) with parent
        // (20, 10) gives (80, 40).
        flyEndPoint = endPoint - parentPoint;
	}

    public void FlyAnimation() {
        // Cancelling the pending hide restarts the timer on repeated calls, and the 0.6-second
        // hide falls just after the 0.5-second tween ends.
        CancelInvoke("HideFlyIcon");
        flyIcon.gameObject.SetActive(true);
        // Subtracting the cell's local position moves the target into the cell's own space, so
        // (80, 40) with the cell at (30, 0) becomes (50, 40).
        TweenPosition.Begin(flyIcon.gameObject, 0.5f, flyEndPoint - gameObject.transform.localPosition);
        Invoke("HideFlyIcon", 0.6f);
    }
    private void HideFlyIcon() {
        flyIcon.gameObject.SetActive(false);
    }
}
