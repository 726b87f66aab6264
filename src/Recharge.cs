/*
 * One purchasable item cell in the recharge popup: the popup assigns id and fills in price and
 * discount, and a click starts a purchase for that id.
 */
using UnityEngine;

public class Recharge : MonoBehaviour {
	public UILabel priceLabel;
	public GameObject disCountSprite;
	public UILabel disCountLabel;
	public Transform rechargeButton;
	public GameObject itemNormal;
	public GameObject itemMix;
	public UILabel mixDiamondLabel;
	public UILabel mixGoldLabel;
	public UILabel normalDiamondNameLabel;
	public UILabel normalDiamondLable;
	public UILabel normalGoldNameLabel;
	public UILabel normalGoldLabel;
	public UILabel nowRechargeLabel;

	private int _id;

	public void SetItemInfo(RechargeModel model) {
	}

	public int id {
		get{ return _id;}
		set{ _id = value;}
	}

	// Use this for initialization
	void Start () {
		UIEventListener.Get (rechargeButton.gameObject).onClick += new UIEventListener.VoidDelegate(RechargesHandler);
	}

	private void RechargesHandler(GameObject go) {
		// While a recharge is in progress, a second one is refused with a configured alert.
		if ((LoadingController.Instance.loginProxy.GetIsNowRecharge ())) {
			AlertTextModel model = ConfigContext.GetInstance().GetAlertTextById(12038);
			Alert.ShowSingle(model.getText(), model.getTime());
		}else {
			// The model is fetched at click time from the id the popup assigned.
			RechargeModel model = ConfigContext.GetInstance().GetRechargeById(id);
			BuyAndRechargeUtil.Recharge(model, true);
		}
	}

	public void SetIcon(string icon) {

	}

	public void SetDisCuont(string count) {
		// Concatenating with string.Empty turns a null count into an empty label.
		disCountLabel.text = string.Empty + count;
	}

	public void SetDescribe(string discribe) {

	}

	public void SetPrice(string price) {
		priceLabel.text = price;
	}

	public void HideDisCount() {
		disCountSprite.SetActive (false);
	}
}
