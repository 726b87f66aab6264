/*
 * Drives a chasing character that runs behind the hero in a lane runner and catches it. Each
 * frame, Update moves it forward under gravity with a CharacterController while isStart is set,
 * and sends it after the hero's recent positions while isStartCatchHero is set. HarryCatch starts
 * a timed chase that fades out after several seconds. ResetHTLRun starts a catch: a coroutine
 * polls the z gap and plays the catch, then the hero walks backward. State is shared through
 * PlayerSession (isHTLCatchHero and the hero's controllers), and Start destroys the object unless
 * NowActivityId is 0.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HTLController : MonoBehaviour
{
	public enum DirectionInput
	{
		Null,
		Left,
		Right,
		Up,
		Down
	}

	private Animator heroAnimator;

	private CharacterController heroCharacterController;

	public HeroOnRoadPosition positionStand;

	public HTLController.DirectionInput directInput;

	/// <summary>
	/// Set in Start, and only when the object survives the activity check.
	/// </summary>
	public static HTLController main;

	public int htlId = 1007;

	private Transform _thisTransform;

	private Vector3 targetPosition;

	private Vector3 targetDirection;

	/// <summary>
	/// With jumpHeight 2, Jump gives sqrt(2 * 2 * 30) = sqrt(120), about 10.95 upward.
	/// </summary>
	private float gravity = 30f;

	private float verticalSpeed;

	private Vector3 movement;

	private Vector3 moveDirection = Vector3.zero;

	/// <summary>
	/// Animator parameter hashes filled in Start; SetBool calls before Start would use 0.
	/// </summary>
	private int isIdle;

	private int isRunAnimator;

	private int isCatch;

	private float rotationInterval = 4f;

	public float moveSpeed = HTLController.MOVESPEED;

	/// <summary>
	/// verticalSpeed only keeps falling while above -10, so it can pass -10 by at most one frame of
	/// gravity.
	/// </summary>
	private float maxVerticlVelocity = 10f;

	public static float MOVESPEED = 14f;

	private bool isStart = true;

	private bool rayAction = true;

	private float startTime;

	private bool isStartCatchHero;

	private bool isDownSpeed;

	/// <summary>
	/// Delay before each snap in setHTLPosition; HTLSpeedDescend raises it from 0.12 to 0.2, so the
	/// chaser trails further behind.
	/// </summary>
	private float waitTime = 0.12f;

	private bool isWolfBehinding;

	private float jumpHeight = 2f;


	private void Awake()
	{
		this._thisTransform = base.transform;
	}

	private void Start()
	{
		if (PlayerSession.getInstance().NowActivityId == 0)
		{
			HTLController.main = this;
			this.heroAnimator = base.GetComponent<Animator>();
			this.heroCharacterController = base.GetComponent<CharacterController>();
			this.isIdle = Animator.StringToHash("isIdle");
			this.isRunAnimator = Animator.StringToHash("isRun");
			this.isCatch = Animator.StringToHash("isCatch");
			this.targetDirection = this._thisTransform.forward;
			this.targetDirection.y = 0f;
			this.targetDirection = this.targetDirection.normalized;
			this.moveDirection = this._thisTransform.forward;
			this.heroAnimator.SetBool(this.isIdle, false);
			this.heroAnimator.SetBool(this.isRunAnimator, true);
		}
		else
		{
			UnityEngine.Object.Destroy(base.gameObject);
		}
	}

	/// <summary>
	/// Slows to 12, and after 2.5 s StopAction halts movement, re-parents the object to the hero
	/// and hides it.
	/// </summary>
	public void RunFall()
	{
		this.moveSpeed = 12f;
		base.Invoke("StopAction", 2.5f);
	}

	public void StopAction()
	{
		this.isStart = false;
		base.gameObject.transform.parent = PlayerSession.getInstance().heroController.gameObject.transform;
		base.gameObject.SetActive(false);
	}

	private void selfDestroy()
	{
		UnityEngine.Object.Destroy(base.gameObject);
	}

	private void Update()
	{
		if (this.isStart)
		{
			this.SmoothMovement();
		}
		if (this.isStartCatchHero)
		{
			this.MoveForWard();
		}
	}

	private void SmoothMovement()
	{
		// The blend factor is dt * 4, about 0.067 at 60 fps, so turning is gradual; normalizing
		// keeps the horizontal speed equal to moveSpeed.
		this.moveDirection = Vector3.Lerp(this.moveDirection, this.targetDirection, Time.deltaTime * this.rotationInterval);
		this.moveDirection = this.moveDirection.normalized;
		if (this.verticalSpeed > -this.maxVerticlVelocity)
		{
			this.verticalSpeed -= this.gravity * Time.deltaTime;
		}
		// At speed 0, Move is skipped, so verticalSpeed still builds up but is not applied.
		if (this.moveSpeed != 0f)
		{
			// Scaled per frame: speed 14 with dt 0.02 moves 0.28 units forward.
			this.movement = this.moveDirection * this.moveSpeed + new Vector3(0f, this.verticalSpeed, 0f);
			this.movement *= Time.deltaTime;
			this.heroCharacterController.Move(this.movement);
		}
		this._thisTransform.rotation = Quaternion.LookRotation(this.moveDirection);
	}

	public void ResetHTLRun()
	{
		// If active, the chaser is already running behind, so it is only re-parented and nudged;
		// if hidden, it is placed 3.25 behind the hero node at ground height and runs at 8.
		if (base.gameObject.activeSelf)
		{
			this.isWolfBehinding = true;
			this.isStartCatchHero = false;
			PlayerSession.getInstance().isHTLCatchHero = false;
			base.gameObject.transform.parent = PlayerSession.getInstance().heroController.gameObject.transform;
			base.gameObject.transform.localPosition += new Vector3(0.16f, 0f, 0f);
		}
		else
		{
			this.isWolfBehinding = false;
			base.gameObject.SetActive(true);
			this.isStartCatchHero = false;
			PlayerSession.getInstance().isHTLCatchHero = false;
			Vector3 a = PlayerSession.getInstance().heroController.heroNode.gameObject.transform.position + new Vector3(0f, 0f, -3.25f);
			a.y = 0.03f;
			base.gameObject.transform.position = a;
			base.gameObject.transform.parent = PlayerSession.getInstance().heroController.gameObject.transform;
			base.gameObject.transform.localPosition += new Vector3(0.16f, 0f, 0f);
			this.moveSpeed = 8f;
			this.isStart = true;
		}
		// Both paths then start the run animation and the catch detection.
		this.heroAnimator.SetBool(this.isIdle, false);
		this.heroAnimator.SetBool(this.isRunAnimator, true);
		this.rayAction = true;
		this.CatchHero();
	}

	private void DisplayHtl()
	{
		Debug.Log("gameObject.transform.position2->" + base.gameObject.transform.position);
	}

	private void CatchHero()
	{
		// Stopping by name only affects coroutines started by name, which is how HarryCatch starts
		// HTLComing.
		base.StopCoroutine("HTLComing");
		base.StartCoroutine(this.RaycastHero());
		base.StartCoroutine(this.InspectorAnimator());
		// The panel is shown 2.5 s later, whether or not the catch has happened.
		base.Invoke("displayOverPanel", 2.5f);
	}

	private IEnumerator RaycastHero()
	{
		while (this.rayAction)
		{
			// Only z is compared, so a hero in another lane still counts as caught within 0.65.
			if (Mathf.Abs(PlayerSession.getInstance().heroController.gameObject.transform.position.z - base.gameObject.transform.position.z) <= 0.65f)
			{
				this.rayAction = false;
				this.isStart = false;
				if (this.isWolfBehinding)
				{
					// When it is already behind, every coroutine is stopped and the chaser snaps
					// to 0.25 behind and 0.16 right of the hero.
					base.StopAllCoroutines();
					Vector3 position = PlayerSession.getInstance().heroController.gameObject.transform.position;
					position.z = PlayerSession.getInstance().heroController.gameObject.transform.position.z - 0.25f;
					position.x += 0.16f;
					base.gameObject.transform.position = position;
				}
				MusicManager.GetInstance().PlayBossCatchedVoice(this.htlId);
				this.heroAnimator.SetBool(this.isCatch, true);
				this.heroAnimator.SetBool(this.isRunAnimator, false);
				// Clearing isCatch after 0.2 s lets the animator leave Catch; 2 s later WalkHTL
				// moves the hero backward.
				base.Invoke("resetIsCatch", 0.2f);
				base.Invoke("WalkHTL", 2f);
			}
			yield return null;
		}
		yield break;
	}

	public void WalkHTL()
	{
		PlayerSession.getInstance().heroMoveController.moveDirection = Vector3.back;
		PlayerSession.getInstance().heroMoveController.setMoveSpeed(1f);
		PlayerSession.getInstance().heroMoveController.ResetMove();
		// The backward walk ends after 7 s unless CanelWalkHTL cancels it, or StopWalkHTL adds a 2
		// s stop.
		base.Invoke("stopHTL", 7f);
	}

	public void CanelWalkHTL()
	{
		base.CancelInvoke("stopHTL");
	}

	public void StopWalkHTL()
	{
		base.Invoke("stopHTL", 2f);
	}

	public void stopHTL()
	{
		PlayerSession.getInstance().heroMoveController.StopMove();
	}

	private IEnumerator InspectorAnimator()
	{
		bool isLoop = true;
		bool isAnimation = false;
		// Polls every frame until the base layer has been in Catch and then reaches Idle; if Catch
		// is never entered, it keeps polling.
		while (isLoop)
		{
			AnimatorStateInfo animatorState = this.heroAnimator.GetCurrentAnimatorStateInfo(0);
			if (animatorState.IsName("Base Layer.Catch"))
			{
				isAnimation = true;
			}
			if (isAnimation && animatorState.IsName("Base Layer.Idle"))
			{
				isLoop = false;
			}
			yield return null;
		}
		yield break;
	}

	public void displayOverPanel()
	{
		PlayerSession.getInstance().heroMoveController.displayPanel();
	}

	public void resetIsCatch()
	{
		this.heroAnimator.SetBool(this.isCatch, false);
	}

	/// <summary>
	/// Puts the chaser back at local z -3.25 behind its parent and hides it.
	/// </summary>
	public void ResetHTL()
	{
		this.isStart = false;
		base.gameObject.transform.localPosition = new Vector3(0f, 0f, -3.25f);
		base.gameObject.SetActive(false);
	}

	public void HarryCatch()
	{
		base.StopCoroutine("HTLComing");
		base.StopCoroutine("HTLSpeedDescend");
		MusicManager.GetInstance().PlayBossCatchButNotCatchedVoice(this.htlId);
		this.heroAnimator.SetBool(this.isIdle, false);
		this.heroAnimator.SetBool(this.isRunAnimator, true);
		// Records the hero's current lane before the chase restarts.
		this.positionStand = PlayerSession.getInstance().heroMoveController.getHeroOnRoadPosition();
		base.StartCoroutine("HTLComing");
	}

	private IEnumerator HTLComing()
	{
		// The chaser is repositioned only when no catch is running, it is airborne, or a previous
		// chase has not finished; otherwise only the fade timer restarts.
		if (!PlayerSession.getInstance().isHTLCatchHero || !this.heroCharacterController.isGrounded || this.isDownSpeed)
		{
			base.gameObject.transform.parent = null;
			// Detached so the hero's movement no longer carries it, and placed 3 units behind the
			// hero.
			base.gameObject.transform.position = PlayerSession.getInstance().heroController.gameObject.transform.position + new Vector3(0f, 0f, -3f);
			this.startTime = 0f;
			// Runs until 0.02 s has passed, usually one or two frames, nudging slightly forward.
			while (this.startTime < 0.02f)
			{
				base.transform.position = Vector3.Lerp(base.transform.position, new Vector3(base.transform.position.x, base.transform.position.y, base.transform.position.z + 1f), Time.deltaTime);
				this.startTime += Time.deltaTime;
				yield return null;
			}
			PlayerSession.getInstance().isHTLCatchHero = true;
			this.isStartCatchHero = true;
			this.isDownSpeed = true;
			this.waitTime = 0.12f;
			// Faster than the hero: a hero at 14 gives 22.
			this.moveSpeed = PlayerSession.getInstance().heroMoveController.getMoveSpeed() + 8f;
		}
		base.StopCoroutine("HTLSpeedDescend");
		// Restarting means the fade counts from the latest HarryCatch.
		base.StartCoroutine("HTLSpeedDescend");
		yield break;
	}

	private IEnumerator HTLSpeedDescend()
	{
		// After 5 s, waitTime rises over 3 s; at 1.5 s it is 0.16. Then the chase ends and the
		// chaser hides.
		yield return new WaitForSeconds(5f);
		float t = 3f;
		float t0 = 0f;
		while (t0 <= t)
		{
			this.waitTime = Mathf.Lerp(0.12f, 0.2f, t0 / t);
			t0 += Time.deltaTime;
			yield return null;
		}
		this.StopCatchHero();
		yield break;
	}

	private void StopCatchHero()
	{
		this.isDownSpeed = false;
		PlayerSession.getInstance().isHTLCatchHero = false;
		this.isStartCatchHero = false;
		base.gameObject.SetActive(false);
	}

	public void SetHTLMoveSpeed(float speed)
	{
		this.moveSpeed = speed;
	}

	private void MoveForWard()
	{
		// Called every frame during a chase, so many delayed snaps run at once and the chaser
		// replays the hero's path waitTime seconds late; deactivating the object ends them.
		Vector3 v = PlayerSession.getInstance().heroController.heroNode.gameObject.transform.position;
		base.StartCoroutine(this.setHTLPosition(v));
	}

	private IEnumerator setHTLPosition(Vector3 v)
	{
		yield return new WaitForSeconds(this.waitTime);
		base.gameObject.transform.position = v;
		yield break;
	}

	private void Jump()
	{
		this.verticalSpeed = Mathf.Sqrt(2f * this.jumpHeight * this.gravity);
	}

	/// <summary>
	/// Lanes sit at x -1.65, 0 and 1.65. One input shifts one lane and is then cleared, and each
	/// call moves 12 * dt of the way toward the lane centre.
	/// </summary>
	private void CheckLane()
	{
		if (this.positionStand == HeroOnRoadPosition.Middle)
		{
			if (this.directInput == HTLController.DirectionInput.Right)
			{
				this.positionStand = HeroOnRoadPosition.Right;
				this.directInput = HTLController.DirectionInput.Null;
			}
			else if (this.directInput == HTLController.DirectionInput.Left)
			{
				this.positionStand = HeroOnRoadPosition.Left;
				this.directInput = HTLController.DirectionInput.Null;
			}
			base.transform.position = Vector3.Lerp(base.transform.position, new Vector3(0f, base.transform.position.y, base.transform.position.z), 12f * Time.deltaTime);
		}
		else if (this.positionStand == HeroOnRoadPosition.Left)
		{
			if (this.directInput == HTLController.DirectionInput.Right)
			{
				this.positionStand = HeroOnRoadPosition.Middle;
				this.directInput = HTLController.DirectionInput.Null;
			}
			base.transform.position = Vector3.Lerp(base.transform.position, new Vector3(-1.65f, base.transform.position.y, base.transform.position.z), 12f * Time.deltaTime);
		}
		else if (this.positionStand == HeroOnRoadPosition.Right)
		{
			if (this.directInput == HTLController.DirectionInput.Left)
			{
				this.positionStand = HeroOnRoadPosition.Middle;
				this.directInput = HTLController.DirectionInput.Null;
			}
			base.transform.position = Vector3.Lerp(base.transform.position, new Vector3(1.65f, base.transform.position.y, base.transform.position.z), 12f * Time.deltaTime);
		}
	}
}
