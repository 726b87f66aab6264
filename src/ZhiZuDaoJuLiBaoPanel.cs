/*
 * Sells gift bag 7005 by SMS. A click reads the gift's SMS value from config and, on Android only,
 * starts an SMS purchase through AndroidSDKManager. On other platforms the click only plays the
 * sound.
 */
using UnityEngine;


public class ZhiZuDaoJuLiBaoPanel : MonoBehaviour {
	public Transform buyButton;
	public UILabel buyTextLabel;
	private int giftBuyId = 7005;
	public ItemPopupPanel parentPanelScript;
	
	// Use this for initialization
	void Start () {				
		UIEventListener.Get(buyButton.gameObject).onClick += BuyButtonHandler;
	}
	
	private void BuyButtonHandler(GameObject go) {
		MusicManager.GetInstance().PlayUIAudio(14024);
		
		//设置购买物体增加
		GiftBagModel gbm = ConfigContext.GetInstance().GetGiftBagModelById(giftBuyId);
		if (Application.platform == RuntimePlatform.Android) {
			AndroidSDKManager.GetInstance().SMSBuyItems(gbm.SMS.ToString(), 
				new AndroidSDKManager.BuyItemSuccessDelegate(BuyZhiZunDaoJuSuccess),
				new AndroidSDKManager.BuyItemFailDelegate(BuyZhiZunDaoJuFail), giftBuyId);
		}
		
	}
	
	/// <summary>
	/// Success and failure both pass the gift id on to BuyAndRechargeUtil and then close the parent
	/// SMS panel.
	/// </summary>
	public void BuyZhiZunDaoJuSuccess(int giftId) {
		BuyAndRechargeUtil.SMSBuyItemGiftSuccess(giftId);
		parentPanelScript.CloseSMSPanel();
	}
	
	public void BuyZhiZunDaoJuFail (int giftId) {
		BuyAndRechargeUtil.SMSBuyItemGiftFail(giftId);
		parentPanelScript.CloseSMSPanel();
	}
}
