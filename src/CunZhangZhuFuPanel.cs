/*
 * Popup that sells the gift bag in giftBuyId by SMS. Closing hides the popup and its black
 * background. Buying looks up the gift bag config and, on Android only, starts an SMS purchase
 * whose result callbacks report to BuyAndRechargeUtil.
 */
using UnityEngine;


public class CunZhangZhuFuPanel : MonoBehaviour
{
	public Transform colseButton;
	public UILabel buyTextLabel;
	public Transform buyButton;

	private int giftBuyId = 7004;

	void Start()
	{
		UIEventListener.Get(colseButton.gameObject).onClick += CloseButtonHandler;
		UIEventListener.Get(buyButton.gameObject).onClick += BuyButtonHandler;
	}



	private void CloseButtonHandler(GameObject go)
	{
		MusicManager.GetInstance().PlayUIAudio(14024);
		PanelController.getInstance().HidePopup(PanelController.UIPanelEnum.CunZhangZhuFuPanel);
		PanelController.getInstance().HideBlackBackGround();
	}

	private void BuyButtonHandler(GameObject go)
	{
		MusicManager.GetInstance().PlayUIAudio(14024);
		GiftBagModel giftBag = ConfigContext.GetInstance().GetGiftBagModelById(giftBuyId);

		// On other platforms the buy button only plays the click sound.
		if(Application.platform == RuntimePlatform.Android)
		{

			AndroidSDKManager.GetInstance().SMSBuyItems(giftBag.SMS.ToString(),BuyCunZhangSuccess,BuyCunZhangFail,giftBuyId);
		}
		

		
	}

	/// <summary>
	/// A successful purchase is reported and then closes the popup together with its black
	/// background.
	/// </summary>
	public void BuyCunZhangSuccess(int giftId)
	{
		BuyAndRechargeUtil.SMSBuyItemGiftSuccess(giftId);
		
		PanelController.getInstance().HidePopup(PanelController.UIPanelEnum.CunZhangZhuFuPanel  );
		PanelController.getInstance().HideBlackBackGround();
	}
	
	/// <summary>
	/// A failed purchase is only reported, and the popup stays open.
	/// </summary>
	public void BuyCunZhangFail(int giftId)
	{
		BuyAndRechargeUtil.SMSBuyItemGiftFail(giftId);
	}


}
