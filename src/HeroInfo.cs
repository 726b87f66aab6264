/*
 * Drives the hero's Animator through bool parameters whose hashes Awake computes once, and Awake
 * must run before any action because it also resolves the Animator. Most public actions set one
 * bool to true and use Invoke to schedule a private method that clears it 0.1 to 0.5 seconds
 * later, so the flag acts as a short pulse that a state-machine transition can react to. Alongside
 * the animation calls, the class shows or hides the hero mesh and grows or shrinks the paper
 * airplane's sphere collider over time in coroutines. It also picks a random voice clip id from a
 * semicolon-separated string and plays it.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

/// <summary>
/// The RequireComponent attribute makes Unity keep an Animator on this GameObject, so the
/// GetComponent fallback in InitHeroAnimator has a component to find.
/// </summary>
[RequireComponent (typeof(Animator))]
public class HeroInfo : MonoBehaviour
{
	public int id;
	/// <summary>
	/// This static value is shared by every hero. The instance field animatorSpeed copies it when
	/// the object is constructed, so a later change to ANIMATORSPEED reaches
	/// PlayImpactFlyAnimation, which reads the static directly, but not Run, PlayJump or JumpOver.
	/// </summary>
	public static float ANIMATORSPEED = 1f;
	public SkinnedMeshRenderer heroMeshRender;
	public int clothesId;
	public GameObject paperAirPlaneCollider;
	public GameObject flyBone;
	public GameObject flyBone170;
	/// <summary>
	/// Stored as an int and exposed only through the IsUnlock property.
	/// </summary>
	private int isUnlock;
	[HideInInspector]
	public Animator heroAnimator;
	/// <summary>
	/// Holds a semicolon-separated list of audio ids. setAudioStr writes it and getRandomAudioId
	/// parses it.
	/// </summary>
	private string audioIdStr;
	/// <summary>
	/// Taken from paperAirPlaneCollider in Awake, and stays null when that object is not assigned.
	/// </summary>
	private SphereCollider sphereCollider;
	
	
	private BoxCollider boxCollider;
	
	float animatorSpeed = ANIMATORSPEED;
	/// <summary>
	/// These int fields hold Animator parameter hashes filled in Awake. Passing a hash to SetBool
	/// avoids hashing the parameter name on every call.
	/// </summary>
	private int isIdle;
	private int isRunAnimator;
	private int isDownBegin;
	private int isDownOver;
	private int isTurnLeftAnimator;
	private int isTurnRightAnimator;
	
	private int isBackHeaderAnimator;
	private int isJumpNormalBegin;
	private int isJumpRoundBegin;
	private int isJumpRotateBegin;
	private int isCollider;
	private int isPushDown;
	private int isPushFront;
	private int isDownUseFace;
	private int isDownUseBody;
	private int isRunEye;
	private int isRunQuick;
	private int isRunQuickOver;
	private int isFlyCraft;
	private int isFlySpiral;
	private int isFlyCraftOver;
	private int isRide;
	private int isRideOver;
	private int isColliderObject;
	private int isFall;
	
	private int isJumpRoll;
	private int isJumpRollOver;
	private int isDownLoop;
	
	private int isVictory;
	
	float t00p = 1f;//cycle time of the collider  from small to bigger and from bigger to small from free
	
	void Awake ()
	{
		// The guard lets a hero without an airplane collider still initialise.
		// ChangeAriPlaneCollider checks the same field before it uses the sphere.
		if (paperAirPlaneCollider != null) {
			sphereCollider = paperAirPlaneCollider.GetComponent<SphereCollider> ();
		}
		
		 isIdle = Animator.StringToHash ("isIdle");
		 isRunAnimator = Animator.StringToHash ("isRun");
		 isDownBegin = Animator.StringToHash ("isDownBegin");
		 isDownOver = Animator.StringToHash ("isDownOver");
		 isTurnLeftAnimator = Animator.StringToHash ("isTurnLeft");
		 isTurnRightAnimator = Animator.StringToHash ("isTurnRight");
		
		isBackHeaderAnimator = Animator.StringToHash ("isBackHeader");
		// The field name and the Animator parameter name differ here: the hash is taken for
		// "isJumpNormalBegin2".
		isJumpNormalBegin = Animator.StringToHash ("isJumpNormalBegin2");
		isJumpRoundBegin = Animator.StringToHash ("isJumpRoundBegin");
		isJumpRotateBegin = Animator.StringToHash ("isJumpRotateBegin");
		isCollider = Animator.StringToHash ("isCollider");
		isPushDown = Animator.StringToHash ("isPushDown");
		isDownUseFace = Animator.StringToHash ("isDownUseFace");
		isDownUseBody = Animator.StringToHash ("isDownUseBody");
		isRunEye = Animator.StringToHash ("isRunEye");
		isRunQuick = Animator.StringToHash ("isRunQuick");
		isRunQuickOver = Animator.StringToHash ("isRunQuickOver");
		isFlyCraft = Animator.StringToHash ("isFlyCraft");
		isFlySpiral = Animator.StringToHash ("isFlySpiral");
		
		isFlyCraftOver = Animator.StringToHash ("isFlyCraftOver");
		isRide = Animator.StringToHash ("isRide");
		isRideOver = Animator.StringToHash ("isRideOver");
		isColliderObject = Animator.StringToHash ("isColliderObject");
		isPushFront = Animator.StringToHash ("isPushFront");
		isFall = Animator.StringToHash ("isFall");
		
		isJumpRoll = Animator.StringToHash ("isJumpRoll");
		isJumpRollOver = Animator.StringToHash ("isJumpRollOver");
		isDownLoop = Animator.StringToHash ("isDownLoop");
		
		isVictory = Animator.StringToHash ("isVictory");
		
		// This runs after the hashes are set, so every action method can be called once Awake has
		// finished.
		InitHeroAnimator ();
		
	}
	
	public void Start ()
	{
		
	}
	
	public void InitHeroAnimator ()
	{
		// An Animator assigned from outside is kept. GetComponent is only the fallback when none
		// is set.
		if (heroAnimator == null) {
			heroAnimator = GetComponent<Animator> ();
		}
	}
	public Animator GetHeroAnimator(){
		return heroAnimator;
	}
	
	public void Run ()
	{
		// Restores the instance speed, because the impact and victory methods set fixed speeds
		// such as 0.8 or 1.
		heroAnimator.speed = animatorSpeed;
		heroAnimator.SetBool (isIdle, false);
		heroAnimator.SetBool (isRunAnimator, true);
	}
	
	public void InspectorTrailerByHTLAnimator ()
	{
		// Reads the state on layer 0. The names must match the full "Base Layer.<state>" path to
		// match.
		AnimatorStateInfo a = heroAnimator.GetCurrentAnimatorStateInfo (0);
		if (a.IsName ("Base Layer.TrailerByHTL") || a.IsName ("Base Layer.Dead01") || a.IsName ("Base Layer.Dead01Loop")) {
						ResetDeadDownLoop (); 
						// Timeline: isIdle goes true at 0 s and HeroIdle clears it at 0.2 s, then
						// Run fires at 0.3 s, after the idle pulse has ended.
						Invoke (("Run"), 0.300f);
				}
	}
	
	public void Left ()
	{
		heroAnimator.SetBool (isTurnLeftAnimator, true);
		// If Left is called twice within 0.2 s, two resets are queued, and the first one already
		// ends the second turn's pulse.
		Invoke ("ResetLeft", 0.200f);
	}
	
	void ResetLeft ()
	{
		heroAnimator.SetBool (isTurnLeftAnimator, false);
	}
	
	public void Right ()
	{
		heroAnimator.SetBool (isTurnRightAnimator, true);
		Invoke ("ResetRight", 0.200f);
	}
	
	void ResetRight ()
	{
		heroAnimator.SetBool (isTurnRightAnimator, false);
	}
	
	// obimator of the character jump
	public void PlayJump ()
	{
		heroAnimator.speed = animatorSpeed;
		// The integer overload of Random.Range excludes the upper bound, so the result is 0, 1 or
		// 2, each selecting one of the three jump variants.
		int randomJumpApperance = UnityEngine.Random.Range (0, 3);
		switch (randomJumpApperance) {
		case 0:
			heroAnimator.SetBool (isJumpNormalBegin, true);
			break;
		case 1:
			heroAnimator.SetBool (isJumpRoundBegin, true);
			break;
		case 2:
			heroAnimator.SetBool (isJumpRotateBegin, true);
			break;
		}
		
		// JumpOver clears all three jump flags whichever one was set, so it does not need to
		// remember the random choice.
		Invoke ("JumpOver", 0.200f);
	}
	
	public void JumpOver ()
	{
		heroAnimator.SetBool (isJumpNormalBegin, false);
		heroAnimator.SetBool (isJumpRoundBegin, false);
		heroAnimator.SetBool (isJumpRotateBegin, false);
		heroAnimator.speed = animatorSpeed;
		
	}
	
	public void PlayDown ()
	{
		heroAnimator.SetBool (isDownUseBody, true);
		
		// isDownBegin and isDownUseFace are not set anywhere in this class; they are only cleared
		// in ResetAnimator.
		Invoke ("resetPlayDown", 0.200f);
	}
	
	void resetPlayDown ()
	{
		heroAnimator.SetBool (isDownUseBody, false);
	}
	
	public void PlayDownOver ()
	{
		heroAnimator.SetBool (isDownOver, true);
		Invoke ("resetDownOver", 0.200f);
	}
	
	
	
	void resetDownOver ()
	{
		heroAnimator.SetBool (isDownOver, false);
	}
	
	/// <summary>
	/// This is the same pulse as PlayDown and PlayDownOver and shares their reset methods, so
	/// overlapping calls from either path clear each other's flag.
	/// </summary>
	public void SpiralPathHeroDownUseBodyStart(){
		heroAnimator.SetBool (isDownUseBody, true);
		Invoke ("resetPlayDown", 0.200f);
	}
	
	public void SpiralPathHeroDownUseBodyEnd(){
		heroAnimator.SetBool (isDownOver, true);
		Invoke ("resetDownOver", 0.200f);
	}
	
	public void RideStart ()
	{
		heroAnimator.SetBool (isRide, true);
		Invoke ("RideStartOver", 0.200f);
	}
	
	void RideStartOver ()
	{
		heroAnimator.SetBool (isRide, false);
	}
	
	public void RideStop ()
	{
		heroAnimator.SetBool (isRideOver, true);
		Invoke ("RideStopOver", 0.200f);
	}
	
	void RideStopOver ()
	{
		heroAnimator.SetBool (isRideOver, false);
	}
	
	public void ColliderObject ()
	{
		heroAnimator.SetBool (isColliderObject, true);
		Invoke ("ColliderObjectOver", 0.200f);
	}
	
	void ColliderObjectOver ()
	{
		heroAnimator.SetBool (isColliderObject, false);
	}
	public void FeixingQiStartMove ()
	{
		heroAnimator.SetBool (isFlyCraft, true);
		Invoke ("resetFlyCraft", 0.200f);
	}
	
	public void resetFlyCraft ()
	{
		heroAnimator.SetBool (isFlyCraft, false);
	}
	
	public void FeixingQiEndMove ()
	{
		heroAnimator.SetBool (isFlyCraftOver, true);
		Invoke ("resetFlyCraftOver", 0.200f);
	}
	
	public void resetFlyCraftOver ()
	{
		heroAnimator.SetBool (isFlyCraftOver, false);
	}
	
	public void backHeaderBegin ()
	{
		heroAnimator.SetBool (isBackHeaderAnimator, true);
		// The back-header, eye and quick-run flags are held for 0.5 s instead of the 0.2 s used by
		// most other pulses.
		Invoke ("backHeaderFinish", 0.500f);
	}
	
	public void backHeaderFinish ()
	{
		heroAnimator.SetBool (isBackHeaderAnimator, false);
	}
	
	public void backHeaderEyeBegin ()
	{
		heroAnimator.SetBool (isRunEye, true);
		Invoke ("backHeaderEyeFinish", 0.500f);
	}
	
	void backHeaderEyeFinish ()
	{
		heroAnimator.SetBool (isRunEye, false);
	}
	
	public void RunQuickBegin ()
	{
		heroAnimator.SetBool (isRunQuick, true);
		Invoke ("RunQuickFinish", 0.500f);
	}
	
	void RunQuickFinish ()
	{
		heroAnimator.SetBool (isRunQuick, false);
	}
	
	public void RunQuickOverBegin ()
	{
		heroAnimator.SetBool (isRunQuickOver, true);
		Invoke ("RunQuickOverFinish", 0.500f);
	}
	
	void RunQuickOverFinish ()
	{
		heroAnimator.SetBool (isRunQuickOver, false);
	}
	
	public void PlayImpactFlyAnimation ()
	{
		// Uses the static default speed rather than the per-instance copy used by Run.
		heroAnimator.speed = ANIMATORSPEED;
		heroAnimator.SetBool (isCollider, true);
		Invoke ("PlayImpactFlyAnimationOver", 0.2f);
	}
	
	void PlayImpactFlyAnimationOver ()
	{
		heroAnimator.SetBool (isCollider, false);
	}
	
	public void PlayImpactBackAnimation ()
	{
		// isPushDown has no scheduled reset. It stays true until ResetAnimator clears it, and the
		// animator keeps the 0.8 speed until another call changes it.
		heroAnimator.speed = 0.8f;
		heroAnimator.SetBool (isPushDown, true);
		
	}
	
	public void PlayImpactForwardAnimation ()
	{
		heroAnimator.speed = 1f;
		heroAnimator.SetBool (isPushFront, true);
		// Two pulses run in a chain: isPushFront is true from 0 to 0.2 s, then
		// PlayImpactForwardAnimationOver sets isDownLoop, which PlayDownLoopOver clears at 0.4 s.
		Invoke ("PlayImpactForwardAnimationOver", 0.2f);
	}
	
	public void PlayVictoryAnimation ()
	{
		heroAnimator.speed = 1f;
		heroAnimator.SetBool (isIdle, true);
		// isIdle is true from 0 to 0.1 s. isVictory is set at 0.4 s and stays true, because
		// nothing in this class schedules PlayVictoryAnimationOver.
		Invoke ("HeroIdle", 0.100f);
		Invoke ("PlayVictoryAnimationLate", 0.400f);
	}
	public void PlayVictoryAnimationLate ()
	{
		heroAnimator.SetBool (isVictory, true);
	}

	private void PlayVictoryAnimationOver ()
	{
		heroAnimator.SetBool (isVictory, false);
	}

	void PlayImpactForwardAnimationOver ()
	{
		heroAnimator.SetBool (isPushFront, false);
		heroAnimator.SetBool (isDownLoop, true);
		Invoke ("PlayDownLoopOver", 0.2f);
	}
	
	void PlayDownLoopOver ()
	{
		heroAnimator.SetBool (isDownLoop, false);
	}
	
	public void PlayImpactFallDieAnimation ()
	{
		heroAnimator.speed = 1f;
		heroAnimator.SetBool (isFall, true);
		Invoke ("playImpactFallDieAnimationOver", 0.2f);
	}
	
	void playImpactFallDieAnimationOver ()
	{
		heroAnimator.SetBool (isFall, false);
	}
	
	public void JumpRollBegin ()
	{
		heroAnimator.SetBool (isJumpRoll, true);
		Invoke ("JumpRollFinish", 0.200f);
	}
	
	void JumpRollFinish ()
	{
		heroAnimator.SetBool (isJumpRoll, false);
	}
	
	public void JumpRollOverBegin ()
	{
		heroAnimator.SetBool (isJumpRollOver, true);
		Invoke ("JumpRollOverFinish", 0.200f);
	}
	
	void JumpRollOverFinish ()
	{
		heroAnimator.SetBool (isJumpRollOver, false);
	}
	
	public void FlySpiralBegin ()
	{
		heroAnimator.SetBool (isFlySpiral, true);
		// This is the shortest pulse in the class, at 0.1 s.
		Invoke ("FlySpiralFinish", 0.1f);
	}
	
	void FlySpiralFinish ()
	{
		heroAnimator.SetBool (isFlySpiral, false);
	}
	
	/// <summary>
	/// Only the flags listed here are cleared. isIdle, isRide, isRideOver, isFlyCraft, isFall,
	/// isVictory, isPushFront, isDownLoop, isJumpRoll and isColliderObject keep their current
	/// values.
	/// </summary>
	public void ResetAnimator ()
	{
		heroAnimator.SetBool (isTurnLeftAnimator, false);
		heroAnimator.SetBool (isTurnRightAnimator, false);
		heroAnimator.SetBool (isRunAnimator, false);
		heroAnimator.SetBool (isJumpNormalBegin, false);
		heroAnimator.SetBool (isJumpRoundBegin, false);
		heroAnimator.SetBool (isJumpRotateBegin, false);
		heroAnimator.SetBool (isDownBegin, false);
		heroAnimator.SetBool (isDownOver, false);
		heroAnimator.SetBool (isBackHeaderAnimator, false);
		heroAnimator.SetBool (isCollider, false);
		heroAnimator.SetBool (isPushDown, false);
		heroAnimator.SetBool (isDownUseFace, false);
		heroAnimator.SetBool (isDownUseBody, false);
		heroAnimator.SetBool (isRunEye, false);
		heroAnimator.SetBool (isRunQuick, false);
		heroAnimator.SetBool (isRunQuickOver, false);
	}
	
	/// <summary>
	/// Despite its name, this clears isIdle. It serves as the delayed end of the idle pulses
	/// started by ResetDeadDownLoop and PlayVictoryAnimation.
	/// </summary>
	public void HeroIdle ()
	{
		heroAnimator.SetBool (isIdle, false);
	}
	
	public void ResetDeadDownLoop ()
	{
		heroAnimator.SetBool (isIdle, true);
		Invoke ("HeroIdle", 0.200f);
	}
	
	/// <summary>
	/// This is the same flag change as the end of Run, but it leaves the animator speed as it is.
	/// </summary>
	public void HeroStopWing(){
		heroAnimator.SetBool (isIdle, false);
		heroAnimator.SetBool (isRunAnimator, true);
	}
	
	public void ShowHeroMeshRender ()
	{
		heroMeshRender.enabled = true;
	}
	
	public void HideHeroMeshRender ()
	{
		heroMeshRender.enabled = false;
	}
	
	public void ChangeAriPlaneCollider (bool flag)
	{
		if (paperAirPlaneCollider != null) {
			paperAirPlaneCollider.SetActive (flag);
			if (flag) {
				// The coroutines run on this component, not on the collider object, so they still
				// run after SetActive(false) deactivates that object.
				StartCoroutine (ChangeSphereColliderRadiusBig (sphereCollider));
			} else {
				StartCoroutine (ChangeSphereColliderRadiusSmall (sphereCollider));
			}
		} else {
			Debug.Log ("heroinfo paperAirPlaneCollider is null");
		}
	}
	
	IEnumerator ChangeSphereColliderRadiusBig (SphereCollider sphereCollider)
	{
		float t = 0.0f;
		// Radius follows elapsed frame time over t00p seconds. With t00p = 1, a frame at t = 0.5
		// gives Lerp(1, 6, 0.5) = 3.5.
		while (t < t00p) {
			sphereCollider.radius = Mathf.Lerp (1f, 6f, t / t00p);
			t += Time.deltaTime;
			yield return null;
		}
		// The loop exits before t reaches t00p, so this final assignment snaps the radius exactly
		// to 6.
		sphereCollider.radius = 6f;
	}
	
	IEnumerator ChangeSphereColliderRadiusSmall (SphereCollider sphereCollider)
	{
		float t = 0.0f;
		while (t < t00p) {
			sphereCollider.radius = Mathf.Lerp (6f, 1f, t / t00p);
			t += Time.deltaTime;
			yield return null;
		}
		// This mirrors the grow step and snaps the radius exactly to 1 once the loop ends.
		sphereCollider.radius = 1f;
	}
	
	public int Id {		get { return id; } set { id = value;} }
	
	public int IsUnlock {		get { return isUnlock; } set { isUnlock = value;} }
	
	public void setAudioStr(string audioStr){
		audioIdStr = audioStr;
	}
	
	public string getAudioStr(){
		return audioIdStr;
	}
	
	public int getRandomAudioId(){
		// A missing string is logged and returns 0, which PlayVoice then passes on as an audio id.
		if (audioIdStr == null) {
			Debug.Log("error hero audio in Heor_Config");
			return 0;
		}
		// When ';' is the very first character, the whole string goes to int.Parse instead of
		// being split.
		if(audioIdStr.IndexOf(';') == 0){
			return int.Parse(audioIdStr);
		}
		// Example: "101;102;103" splits into three parts, Random.Range(0, 3) picks index 0, 1 or
		// 2, and that part is parsed. A single id with no ';' splits into one part and is always
		// chosen.
		string[] arr = audioIdStr.Split(';');
		int index = UnityEngine.Random.Range(0,arr.Length);
		return int.Parse(arr[index]);
	}
	
	public void PlayVoice(){
		int audioId = this.getRandomAudioId();
		// The id is resolved to a clip through the shared asset pool, then handed to the hero
		// audio channel.
		AudioClip ac = GameAssetPool.GetInstance().GetAudioClip(audioId);
		MusicManager.GetInstance().PlayHeroAudio(ac);
	}
}
