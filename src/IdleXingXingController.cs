/*
 * Plays a random alternation between idle and action animations on one Animator while the
 * controller is enabled. MyOnEnable sets isChangeAction and starts the ChangeAction coroutine,
 * which runs once per frame and rolls for a switch about every 50 frames. MyOnDisable clears the
 * flag, so the loop exits on its next pass.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class IdleXingXingController : DynamicController {
	public Animator xingxingAnimator;
	private int isIdle;
	private int isAction;
	private bool isChangeAction;
	private int indexCount;
	public int proportion = 60;
	public float animationSpeed = 0.5f;
	private bool isPlayAction = true;
	
	void Awake()
	{
		isIdle=Animator.StringToHash("isIdle");
		isAction = Animator.StringToHash ("isAction");
	}
	
	public override void MyOnEnable ()
	{
		base.MyOnEnable ();
		isChangeAction = true;
		StartCoroutine ("ChangeAction");
	}
	
	public override void MyOnDisable ()
	{
		base.MyOnDisable ();
		isChangeAction = false;
	}
	
	IEnumerator ChangeAction ()
	{
		while (isChangeAction) {
			if (indexCount >= 50) {
				indexCount = 0;
				int index = UnityEngine.Random.Range (0, 100);
				if (index <= proportion) {
					if (isPlayAction) {
						PlayAction ();
						isPlayAction = false;
					}
				} else {
					if (!isPlayAction) {
						PlayIdle ();
						isPlayAction = true;
					}
				}
			}
			indexCount++;
			yield return null;
		}
	}
	
	void PlayAction ()
	{
		xingxingAnimator.speed = 0.8f;
		xingxingAnimator.SetBool (isIdle, false);
		xingxingAnimator.SetBool (isAction, true);
	}
	
	void PlayIdle ()
	{
		xingxingAnimator.speed = animationSpeed;
		xingxingAnimator.SetBool (isAction, false);
		xingxingAnimator.SetBool (isIdle, true);
		// isIdle stays true for only 0.2 s before AnimationIdle clears it, so the Animator sees it
		// as a short pulse.
		Invoke ("AnimationIdle", 0.2f);
	}
	
	public void AnimationIdle ()
	{
		xingxingAnimator.SetBool (isIdle, false);
	}
}
