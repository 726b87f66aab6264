/*
 * Reveals a prize plate, marks a prize as chosen, and pulses a highlight on the next prize. The
 * ActivitySuccessPanel's haveSelectPrize flag is shared by all three steps, and once it is set the
 * frame and the flashing stop.
 */
using UnityEngine;

public class AnimationEvent : MonoBehaviour
{
	public GameObject label;
	public GameObject sprite;
	public GameObject frame;
	public ActivitySuccessPanel activitySuccess;
	public Animator prizeNextAnimator;
	public UISprite bgSprite;

	private void ShowGameObject()
	{
		label.SetActive(true);
		sprite.SetActive(true);
		bgSprite.spriteName = "N115_PlateFront";
	}

	private void ShowFrame()
	{
		if (!activitySuccess.haveSelectPrize)
		{
			frame.SetActive(true);
		}
		activitySuccess.haveSelectPrize = true;
	}

	private void FlashNext()
	{
		if (!activitySuccess.haveSelectPrize)
		{
			activitySuccess.circleTimes++;
			if (prizeNextAnimator != null)
			{
				prizeNextAnimator.SetBool("isFlash", true);
				// PrizeFlash resets isFlash 0.1 s later, which makes the highlight a short pulse.
				Invoke("PrizeFlash", 0.1f);
			}
		}
	}

	private void PrizeFlash()
	{
		prizeNextAnimator.SetBool("isFlash", false);
	}
}
