/*
 * HuaDaoStart moves the cable car linearly to endPoint in local space over three seconds, then
 * OnHuaDaoFinish frees the hero at heroEndP. That method restarts the hero's movement with a jump
 * and returns the car to its saved start. Awake saves that start and caches the hero controllers.
 * OnEnable puts the car back there and makes forwardTrigger solid.
 */
using UnityEngine;

public class HuaDaoTrigger : MonoBehaviour
{
    public GameObject cableCar;
    public BoxCollider forwardTrigger;
    Vector3 endPoint;
    Vector3 heroStartPoint;
    Vector3 heroEndPointStep;
    Vector3 cableCarPosition;
    HeroController heroController;
    HeroMoveController heroMoveController;

    public Transform parent;

    Vector3 heroEndP;

    void Awake()
    {
        cableCarPosition = cableCar.transform.localPosition;
        heroMoveController = PlayerSession.getInstance().heroMoveController;
        heroController = PlayerSession.getInstance().heroController;
    }

    void OnEnable()
    {
        cableCar.transform.localPosition = cableCarPosition;
        forwardTrigger.isTrigger = false;
    }

    void OnTriggerEnter(Collider other)
    {
    }

    void HuaDaoStart()
    {
        // oncompletetarget routes the completion callback to this object's OnHuaDaoFinish.
        iTween.MoveTo(cableCar, iTween.Hash("position", endPoint, "time", 3.0f, "islocal", true, "easeType", iTween.EaseType.linear, "oncomplete", "OnHuaDaoFinish", "oncompletetarget", this.gameObject));
    }

    void OnHuaDaoFinish()
    {
        heroMoveController.StopHorizontalMove(false);
        heroController.transform.parent = null;
        heroController.transform.position = heroEndP;
        // forwardTrigger is a trigger only while the hero is placed and restarted, and turns solid
        // again before the method returns.
        forwardTrigger.isTrigger = true;
        heroMoveController.MoveStart();
        heroMoveController.playJump();
        cableCar.transform.localPosition = cableCarPosition;
        forwardTrigger.isTrigger = false;
    }
}
