/*
 * Any collider entering, not only the hero, starts the spiral camera's forward move.
 */
using UnityEngine;

public class SpiralEndTrigger : MonoBehaviour {

    void OnTriggerEnter(Collider other)
    {
      CameraController.Instance.cameraPoint.SprialCameraMoveForward(0f);
    }
}
