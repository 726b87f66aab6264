/*
 * On Awake, sets a rabbit's animator to a random starting state: every transition flag is cleared,
 * then Random.Range(0, 2) returns 0 or 1, since the integer upper bound is exclusive, choosing
 * running or relaxed idle about half the time each.
 */
using UnityEngine;

public class RabbitController : MonoBehaviour {
	public Animator rabbitAnimator;
	int isIdel;
	int isRelaxIdel;
	int isMove;
	int isRelaxIdelToMove;
	int isMoveToRelaxIdel ;
	void Awake ()
	{
		isIdel = Animator.StringToHash ("isIdel");
		isRelaxIdel = Animator.StringToHash ("isRelaxIdel");
		// The field named isMove hashes the animator parameter "isRun".
		isMove = Animator.StringToHash ("isRun");
		isRelaxIdelToMove = Animator.StringToHash ("isRelaxIdelToMove");
		isMoveToRelaxIdel = Animator.StringToHash ("isMoveToRelaxIdel");
		RandomAnimation ();
	}
	void RandomAnimation ()
	{
		rabbitAnimator.SetBool (isRelaxIdel, false);
		rabbitAnimator.SetBool (isMove , false);
		rabbitAnimator.SetBool (isRelaxIdelToMove, false);
		rabbitAnimator.SetBool (isMoveToRelaxIdel, false);
		int animationIndex = Random.Range(0,2); 
		switch (animationIndex) 
		{
		case 0:
			rabbitAnimator.SetBool (isMove, true);
			rabbitAnimator.SetBool (isRelaxIdel, false);
			break;
		case 1:
			rabbitAnimator.SetBool (isMove, false);
			rabbitAnimator.SetBool (isRelaxIdel, true);
			break;
		default:
			rabbitAnimator.SetBool (isMove, true);
			rabbitAnimator.SetBool (isRelaxIdel, false);
			break;
		}
	}
    
	/// <summary>
	/// ChangeTest and ChangTes2 schedule each other by name every 3 seconds, so once either is
	/// called they keep swapping the two transition flags until the Invoke calls are cancelled; the
	/// strings passed to Invoke must match the method names exactly.
	/// </summary>
	void ChangeTest ()
	{
		rabbitAnimator.SetBool (isIdel, false);
		rabbitAnimator.SetBool (isMove , false);
		rabbitAnimator.SetBool (isRelaxIdel, false);
		rabbitAnimator.SetBool (isRelaxIdelToMove, false);
		rabbitAnimator.SetBool (isMoveToRelaxIdel, true);
		Invoke ("ChangTes2", 3);
	}

	void ChangTes2 ()
	{
		rabbitAnimator.SetBool (isIdel, false);
		rabbitAnimator.SetBool (isMove , false);
		rabbitAnimator.SetBool (isRelaxIdel, false);
		rabbitAnimator.SetBool (isRelaxIdelToMove, true);
		rabbitAnimator.SetBool (isMoveToRelaxIdel, false);
		Invoke ("ChangeTest",3);
	}

}
