/*
 * Walks a crab sideways back and forth across the hero's heading. Each enable picks a random
 * starting direction. CrabMove starts the run animation and a chain of 20-second linear iTween
 * moves. Each move flips the direction and calls CrabMovePosition again on completion, so the crab
 * shuttles between two points. Offsets are 4 units perpendicular to the hero's heading, or 2 units
 * on x when no hero controller exists.
 */
using UnityEngine;
using Debug = UnityEngine.Debug;

public class CrabController : MonoBehaviour
{
    public CrabMoveType type;

    public Animator CrabAnimator;

    private Transform mTransform;
    private int isIdle;
    private int isRunAnimator;

    private void Awake()
    {
        mTransform = transform;
        // Parameter names are hashed once, so the SetBool calls skip string lookups.
        isIdle = Animator.StringToHash("isIdle");
        isRunAnimator = Animator.StringToHash("isRun");
    }

    private void OnEnable()
    {
        // Integer Range returns 0 to 9, so each direction has a five-in-ten chance.
        int i = Random.Range(0, 10);
        if(i < 5)
        {
            type = CrabMoveType.LeftToRight;
        }
        else
        {
            type = CrabMoveType.RightToLeft;
        }
    }

    public void CrabMove()
    {
        CrabMovePosition();
        CrabMoveAnimation();
    }

    private void CrabMoveAnimation()
    {
        CrabAnimator.SetBool(isIdle, false);
        CrabAnimator.SetBool(isRunAnimator, true); //isRun为true
    }

    private void CrabMovePosition()
    {
        switch (type)
        {
            case CrabMoveType.LeftToRight:
                Vector3 position = GetLeftToRightEndPosition();
                type = CrabMoveType.RightToLeft;
                // The type is flipped before the tween starts, so the completion callback sends
                // the crab along the opposite leg. For example, with the hero facing Forward the
                // crab moves +4 on x, then -4 back to where it began.
                iTween.MoveTo(this.gameObject, iTween.Hash("position", position, "time", 20f, "easeType", iTween.EaseType.linear, "oncomplete", "CrabMovePosition", "oncompletetarget", this.gameObject));
                break;
            case CrabMoveType.RightToLeft:
                position = GetRightToLeftEndPosition();
                type = CrabMoveType.LeftToRight;
                iTween.MoveTo(this.gameObject, iTween.Hash("position", position, "time", 20f, "easeType", iTween.EaseType.linear, "oncomplete", "CrabMovePosition", "oncompletetarget", this.gameObject));
                break;
        }
    }

    private Vector3 GetLeftToRightEndPosition()
    {
        // Offsets are measured from the crab's position when the leg starts, not from a fixed
        // anchor.
        Vector3 orinPos = mTransform.position;

        Vector3 controllPostion;
        if (PlayerSession.getInstance().heroController == null)
        {
            controllPostion = orinPos + new Vector3(2, 0, 0);
            return controllPostion;
        }

        // The offset turns with the hero's heading so the crab crosses the path sideways. Right
        // maps to -z, Back to -x, Left to +z, and Forward or any other value to +x.
        switch (PlayerSession.getInstance().heroMoveController.getHeroWorldDirection())
        {
            case HeroWorldDirection.Forward:
                controllPostion = orinPos + new Vector3(4, 0, 0);
                break;
            case HeroWorldDirection.Right:
                controllPostion = orinPos + new Vector3(0, 0, -4);
                break;
            case HeroWorldDirection.Back:
                controllPostion = orinPos + new Vector3(-4, 0, 0);
                break;
            case HeroWorldDirection.Left:
                controllPostion = orinPos + new Vector3(0, 0, 4);
                break;
            default:
                controllPostion = orinPos + new Vector3(4, 0, 0);
                break;
        }

        return controllPostion;
    }

    private Vector3 GetRightToLeftEndPosition()
    {
        Vector3 orinPos = mTransform.position;

        Vector3 controllPostion;
        if (PlayerSession.getInstance().heroController == null)
        {
            controllPostion = orinPos + new Vector3(-2, 0, 0);
            return controllPostion;
        }

        // This mirrors the left-to-right offsets: Forward gives -x, Right +z, Back +x and Left -z.
        switch (PlayerSession.getInstance().heroMoveController.getHeroWorldDirection())
        {
            case HeroWorldDirection.Forward:
                controllPostion = orinPos + new Vector3(-4, 0, 0);
                break;
            case HeroWorldDirection.Right:
                controllPostion = orinPos + new Vector3(0, 0, 4);
                break;
            case HeroWorldDirection.Back:
                controllPostion = orinPos + new Vector3(4, 0, 0);
                break;
            case HeroWorldDirection.Left:
                controllPostion = orinPos + new Vector3(0, 0, -4);
                break;
            default:
                controllPostion = orinPos + new Vector3(-4, 0, 0);
                break;
        }

        return controllPostion;
    }
}
