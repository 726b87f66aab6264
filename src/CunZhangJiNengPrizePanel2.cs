/*
 * A compact version of the producer panel. While the producer works, each frame shows either a
 * countdown or a claim prompt, along with the reward sprite and the claim button. Claiming rewards
 * the player, consumes the production, refetches the next time and plays a sprite flying to
 * FlyEndPoint. Clicking while the producer is not working opens the hero/pet tips panel instead.
 */
using System;
using UnityEngine;
using System.Collections;

public class CunZhangJiNengPrizePanel2 : MonoBehaviour 
{

	public UILabel PrizeDesLabel;
	public UILabel TimeLabel;
	public GameObject GetPrizeButton;
	public UISprite PrizeSprite;
	public UISprite FlyPrizeSprite;
	public Transform FlyEndPoint;

	private Vector3 flyVector;

	System.DateTime nexttime;
	private ProduceItemRemote pRemote;
	
	private PossibilitiesModelRemote prizeproduction;

	private string prizeProductionSprite;
	private bool prizeDesLabelMutex;
	
	void Awake()
	{
		pRemote = ProduceItem.GetInstance();
	}
	
	void Start()
	{
		UIEventListener.Get(GetPrizeButton).onClick += GetPrizeButtonHandler;
	}
	
	
	
	
	void OnEnable()
	{
		pRemote.GetNextProduceTime(out nexttime);
		
		if (!pRemote.IsProduceItemWorking())
		{

		}
	}
	
	void Update()
	{
		if (pRemote.IsProduceItemWorking())
		{
			prizeproduction = pRemote.GetProduction();
			UpdateTimeLabel();
			UpdatePrizeDesLabel();
			UpdateGetPrizeButton();
			UpdatePrizeSprite();
		}
	}
	
	private void UpdateTimeLabel()
	{
		TimeLabel.gameObject.SetActive(prizeproduction == null);
		if (prizeproduction == null)
		{
			System.TimeSpan timesub = nexttime.Subtract(System.DateTime.Now);
			System.TimeSpan newtime = new System.TimeSpan(timesub.Hours, timesub.Minutes, timesub.Seconds);
			// Only hours, minutes and seconds are kept, so sub-second parts are dropped from the
			// shown time.
			TimeLabel.text = newtime.ToString();
		}
	}
	
	
	private void UpdatePrizeDesLabel()
	{
		PrizeDesLabel.gameObject.SetActive(prizeproduction != null);
		if (prizeproduction != null)
		{
			PrizeDesLabel.text = "快来领取奖励！";
		}
	}
	
	private void UpdateGetPrizeButton()
	{
		if (prizeproduction == null)
		{
			GetPrizeButton.SetActive(false);
		}
		else
		{
			GetPrizeButton.SetActive(true);
		}
	}
	
	private void UpdatePrizeSprite()
	{
		if (prizeproduction != null)
		{
			// The same sprite name goes to both the static icon and the flying copy, so the
			// animation shows the reward being claimed.
			prizeProductionSprite = prizeproduction.GetRewardSprite();
			PrizeSprite.spriteName = prizeProductionSprite;
			FlyPrizeSprite.spriteName = prizeProductionSprite;

		}
	}
	
	private void GetPrizeButtonHandler(GameObject go)
	{
		// prizeproduction is used only while the producer works; otherwise the click opens the
		// tips panel.
		if(pRemote.IsProduceItemWorking())
		{
			prizeproduction.RewardOwnself();

			StartCoroutine(changeAndFinallyReSetPrizeDesLabelMutex());
			
			pRemote.ConSumeProduction();
			pRemote.GetNextProduceTime(out nexttime);

			//播放飞行动画
			playFlySprite();
		}
		else
		{
			//弹出提示点击tips
			MainMenuPanel.main.showHero_PetTips.OpenPanel(null);
		}
	}
	
	private void playFlySprite()
	{
		// Subtracting Vector3.zero leaves FlyEndPoint's local position unchanged, and that
		// position is the tween's target.
		flyVector = FlyEndPoint.localPosition - Vector3.zero;
		resetFlySpriteTransform();
		FlyPrizeSprite.gameObject.SetActive(true);
		// The sprite has just been hidden and reset to (185, 120, 0); it is now shown and tweened
		// to the target over 0.6 seconds, so each claim restarts the flight from the same point.
		TweenPosition.Begin(FlyPrizeSprite.gameObject, 0.6f, flyVector);
	}
	
	private void resetFlySpriteTransform()
	{
		FlyPrizeSprite.gameObject.SetActive(false);
		FlyPrizeSprite.transform.localPosition = new Vector3(185f,120f,0f);

	}
	
	private IEnumerator changeAndFinallyReSetPrizeDesLabelMutex()
	{
		int showPrizeTime = 5;
		prizeDesLabelMutex = true;
		yield return new WaitForSeconds(showPrizeTime);
		prizeDesLabelMutex = false;
	}
}
