/*
 * Launches the hero off a jump board, on entry or on stay when entry did not fire. The camera
 * point is parented to the hero and set to Arc mode. The hero is given jump-board state and a
 * vertical speed of 40, and 0.1 seconds later its move speed is set to 20.
 */
using UnityEngine;

public class JumpBoardTrigger : MonoBehaviour
{
    /// <summary>
    /// Set on the first start; OnDisable clears it so the board works again when re-enabled.
    /// </summary>
    private bool isTrigger;

    void OnDisable()
    {
        isTrigger = false;
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag(HeroController.HERO))
        {
            isTrigger = true;
            this.triggerAction();
        }
    }

    void OnTriggerStay(Collider other)
    {
        if (other.CompareTag(HeroController.HERO))
        {
            if (!isTrigger)
            {
                isTrigger = true;
                this.triggerAction();
            }
        }
    }

    private void triggerAction()
    {
        CameraController.Instance.cameraPoint.gameObject.transform.parent=PlayerSession.getInstance().heroController.gameObject.transform;
        CameraController.Instance.cameraPoint.setCameraMoveType(CameraMoveType.Arc);
        PlayerSession.getInstance().heroController.setJumpBoard(true);
        PlayerSession.getInstance().heroMoveController.setVerticalSpeed(40);
        PlayerSession.getInstance().heroMoveController.setJumpBoardStauts(true);
        Invoke("stopHeroAnimator", 0.1f);
    }

    public void stopHeroAnimator()
    {
        PlayerSession.getInstance().heroMoveController.setMoveSpeed(20);
    }
}
