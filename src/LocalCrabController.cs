/*
 * Moves an object back and forth along its local x axis for as long as it exists. Start caches the
 * transform and calls CrabMove. CrabMove tweens 2 units in the current direction over 15 s and
 * flips type, and iTween calls it again when that tween completes.
 */
using UnityEngine;

public class LocalCrabController : MonoBehaviour {
	public CrabMoveType type;
	private Transform mTransform;
	
	void Awake () {
		
	}
	
	// Use this for initialization
	void Start () {
		mTransform = transform;
		CrabMove ();
	}
	
	public void CrabMove(){
		switch (type) {
		case CrabMoveType.LeftToRight:
			// End points are measured from where the crab is now, so starting at x 0 it goes to 2
			// and then back to 0. Any other CrabMoveType leaves it still.
			Vector3 endPoistion=GetLeftToRightEndPosition();
			type=CrabMoveType.RightToLeft;
			iTween.MoveTo(gameObject,iTween.Hash("position",endPoistion,"time",15f,"isLocal",true,"easeType",iTween.EaseType.linear,"oncomplete","CrabMove","oncompletetarget",gameObject));
			break;
		case CrabMoveType.RightToLeft:
			endPoistion=GetRightToLeftEndPosition();
			type=CrabMoveType.LeftToRight;
			iTween.MoveTo(gameObject,iTween.Hash("position",endPoistion,"time",15f,"isLocal",true,"easeType",iTween.EaseType.linear,"oncomplete","CrabMove","oncompletetarget",gameObject));
			break;
		default:
			break;
		}
	}
	
	Vector3 GetLeftToRightEndPosition ()
	{
		Vector3 nowPostion = mTransform.localPosition;
		Vector3 endPosition = nowPostion + new Vector3 (2, 0, 0);
		return endPosition;
	}
	
	Vector3 GetRightToLeftEndPosition ()
	{
		Vector3 nowPostion = mTransform.localPosition;
		Vector3 endPosition = nowPostion + new Vector3 (-2, 0, 0);
		return endPosition;
	}
	
}
