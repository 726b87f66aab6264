/*
 * On hero entry, switches the camera point to the Arc move type and reparents it under the hero
 * controller's heroNode, so the camera point then moves with that node.
 */
using UnityEngine;

public class ForkCameraTrigger : MonoBehaviour
{
    private void OnTriggerEnter(Collider other)
    {
        if (other.tag.Equals(GameTagEnum.HERO.ToString()))
        {
            CameraController.Instance.cameraPoint.setCameraMoveType(CameraMoveType.Arc);
            CameraController.Instance.cameraPoint.gameObject.transform.parent = PlayerSession.getInstance().heroController.heroNode;
        }
    }
}
