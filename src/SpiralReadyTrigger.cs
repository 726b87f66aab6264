/*
 * On any collider entering, pulls the spiral camera back and eases the hero's speed toward 22 over
 * about 3 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SpiralReadyTrigger : MonoBehaviour {

    private float t1 = 0;
    private float t0 = 3;
	// Use this for initialization
	void Start () {
	}

    void OnTriggerEnter(Collider other)
    {
        CameraController.Instance.cameraPoint.SprialCameraMoveBack(0f);
        StartCoroutine(HeroSpeedAdd());
    }

    /// <summary>
    /// Each frame lerps from the current speed by t1/3, so the pull toward 22 strengthens as t1
    /// grows. t1 persists across entries, so only the first entry ramps the speed.
    /// </summary>
    IEnumerator HeroSpeedAdd()
    {
        while (t1 < t0)
        {
            PlayerSession.getInstance().heroMoveController.setMoveSpeed(Mathf.Lerp(PlayerSession.getInstance().heroMoveController.getMoveSpeed(), 22f, t1 / t0));
            t1 += Time.deltaTime;
            yield return null;
        }
    }
}
