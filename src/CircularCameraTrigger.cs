/*
 * When a collider tagged as the hero enters, a coroutine spends about two seconds easing the hero
 * controller's camTargetOrig toward a yaw of -10 degrees and a local z of zero, keeping its local
 * y.
 */
using UnityEngine;
using System.Collections;

public class CircularCameraTrigger : MonoBehaviour
{
    public Transform centerPoint;
    private void Start()
    {

    }
    private void OnTriggerEnter(Collider other)
    {
        if(other.tag.Equals(GameTagEnum.HERO.ToString()))
        {
            StartCoroutine("resetRotationHeroCameraPoint");
        }
    }
    IEnumerator resetRotationHeroCameraPoint()
    {
        float t = 0;
        float wantedRotationAngle = -10;
        Quaternion currentRotation = Quaternion.identity;
        float wantedDistance = -0;
        while (t < 2)
        {
            t += Time.deltaTime;
            float currentRotationAngle = PlayerSession.getInstance().heroController.camTargetOrig.eulerAngles.y;
            // Each frame covers 8 times deltaTime of the remaining gap, which is about 13% at 60
            // fps. The approach therefore slows as it closes in and may not fully arrive before t
            // reaches 2.
            currentRotationAngle = Mathf.LerpAngle(currentRotationAngle,wantedRotationAngle,8 * Time.deltaTime);
            // Building the rotation from yaw alone also sets camTargetOrig's world pitch and roll
            // to zero on every frame.
            currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);
            PlayerSession.getInstance().heroController.camTargetOrig.rotation = currentRotation;
            float currentDistance = PlayerSession.getInstance().heroController.camTargetOrig.localPosition.z;
            currentDistance = Mathf.Lerp(currentDistance, wantedDistance, 8 * Time.deltaTime);
            PlayerSession.getInstance().heroController.camTargetOrig.localPosition = new Vector3(0, PlayerSession.getInstance().heroController.camTargetOrig.localPosition.y,currentDistance);
            yield return null;
        }
    }
}
