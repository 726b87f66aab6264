/*
 * Shows the double-coin and wing buttons with their item counts, then fades them out and back in
 * five times before hiding them. Nothing is shown while the guide is running.
 */
using UnityEngine;
using System.Collections;

public class FlashStarAndWing : MonoBehaviour {
	
	public UISprite doubleCoinSprite;
	
	public UISprite wingSprite;
	
	public UILabel doubleCoinlable;
	
	public UILabel winglable;
	
	public Transform doubleCoin;
	
	public Transform wing;
	
	private bool isActivity = false;
	
	private int i = 0;
	
	private bool isShow = false;
	
	public void ShowFlashStarAndWingButton()
	{
		if(DontShowFlashDoubleCoinAndFeiXingQi()) return;
		
		var activity = ActivityController.GetInstance().type;
		
		// isActivity is only ever set to true here. Under any other activity type, DisplayPanel
		// keeps looping without showing anything.
		if(activity == ActivityTypeEnum.None)
			isActivity = true;
		
		if(isActivity)
		{
			var  itemModel = PlayerSession.getInstance().GetItemModelById(PlayerSession.getInstance().DoubleGoldCoinItemId);
			doubleCoinlable.text = itemModel.getCount().ToString();
			
			var wingModel = PlayerSession.getInstance().GetItemModelById(PlayerSession.getInstance().WingtItemId);
			winglable.text = wingModel.getCount().ToString();
		}
		StartCoroutine(DisplayPanel());
	}
	
	System.Collections.IEnumerator DisplayPanel()
	{
		bool isLoop = true;
		while(isLoop)
		{
			if(isActivity && GamePlay.main.gameStatus != GameStatusEnum.Pause)
			{
				if(!isShow)
				{
					doubleCoin.gameObject.SetActive(true);
					wing.gameObject.SetActive(true);
					isShow = true;
				}
				
				if(i < 5)
				{
					// Alpha drops by 0.01 on each unpaused frame, about 100 frames per fade from
					// full. wingSprite is reset together with doubleCoinSprite, so the two stay in
					// step.
					doubleCoinSprite.alpha -= 0.01f;
					wingSprite.alpha -= 0.01f;
					if(doubleCoinSprite.alpha <=0)
					{
						doubleCoinSprite.alpha = 1;
						wingSprite.alpha =1;
						i++;
					}
				}
				
				// After five fades both buttons are hidden and the coroutine ends.
				if(i == 5)
				{
					doubleCoin.gameObject.SetActive(false);
					wing.gameObject.SetActive(false);
					isLoop =false;
				}
			}
			yield return null;
		}
	}
	
	public bool  DontShowFlashDoubleCoinAndFeiXingQi()
	{
		if(PlayerSession.getInstance().IsGuide)
		{
			doubleCoin.gameObject.SetActive(false);
			wing.gameObject.SetActive(false);
			return true;
		}
		return false;
	}
}
