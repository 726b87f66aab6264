/*
 * Drives an ox model through a run-in and then a random loop between idle and action animations.
 * StartRun puts the Animator in its run state at speed 2 and tweens runOX's local x to 0. When the
 * tween completes, MoveIdleAnimation clears run, plays idle and sets isPlayIdle, which is the flag
 * Update checks. MyOnDisable moves runOX back to the local position cached in Awake.
 */
using UnityEngine;

public class IdleOXController : DynamicController {
	public Animator OXAnimator;
	public GameObject runOX;
	private int isIdle;
	private int isAction;
	private int isRun;
	private bool isPlayIdle;
	private int indexCount;
	public int proportion = 60;
	public float animationSpeed = 0.5f;
	private bool isPlayAction = true;
	private Vector3 luoBoPosition;
	public float time = 2.5f;
	
	void Awake()
	{
		luoBoPosition=runOX.transform.localPosition;
		isIdle=Animator.StringToHash("isIdle");
		isAction = Animator.StringToHash ("isAction");
		isRun = Animator.StringToHash("isRun");
	}
	
	public override void StartRun ()
	{
		base.StartRun ();
		OXAnimator.SetBool(isRun, true);
		OXAnimator.speed=2f;
		OXAnimator.SetBool(isIdle,false);
		OXAnimator.SetBool(isAction,false);
		iTween.MoveTo(runOX, iTween.Hash("x",0f,"time",time,"isLocal",true,"easeType",iTween.EaseType.linear,"oncomplete","MoveIdleAnimation","oncompletetarget",gameObject));
	}
	
	public override void MyOnDisable ()
	{
		base.MyOnDisable ();
		runOX.transform.localPosition = luoBoPosition;
	}
	
	private void MoveIdleAnimation()
	{
		isPlayIdle = true;
		OXAnimator.SetBool(isRun, false);
		PlayIdle ();
	}
	
	void Update () {
		if (isPlayIdle) {
			if (indexCount >= 50) {
				indexCount = 0;
				// Range(0, 100) yields 0 to 99, so with proportion 60 the values 0 to 60 choose
				// the action, which is 61 rolls in 100. isPlayAction flips only when the animation
				// changes, so a repeated result leaves the current animation alone.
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
		}
	}
	
	void PlayAction ()
	{
		OXAnimator.speed = 0.8f;
		OXAnimator.SetBool (isIdle, false);
		OXAnimator.SetBool (isAction, true);
	}
	
	void PlayIdle ()
	{
		OXAnimator.speed = animationSpeed;
		OXAnimator.SetBool (isAction, false);
		OXAnimator.SetBool (isIdle, true);
		Invoke ("AnimationIdle", 0.2f);
	}
	
	public void AnimationIdle ()
	{
		OXAnimator.SetBool (isIdle, false);
	}
}
