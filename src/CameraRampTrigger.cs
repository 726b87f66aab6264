/*
 * Switches the shared camera point's move type when the hero enters this trigger, and the value of
 * stauts picks which type. Values 1 through 10 each map to one CameraMoveType. Zero, the field's
 * default, and any other value leave the camera as it is.
 */
using UnityEngine;

public class CameraRampTrigger : MonoBehaviour
{

    /// <summary>
    /// Set separately on each placed trigger, because it is a public serialized field, so one
    /// script can serve every camera zone in a scene.
    /// </summary>
    public int stauts = 0;
    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag(HeroController.HERO))
        {
            // The mapping goes by number, so renumbering cases changes which mode the triggers
            // already placed will select. For example, a trigger with stauts 3 sets CableWayOver.
            switch (stauts)
            {
                case 1:
                    CameraController.Instance.cameraPoint.setCameraMoveType(CameraMoveType.Ramp);
                    break;
                case 2:
                    CameraController.Instance.cameraPoint.setCameraMoveType(CameraMoveType.RampOver);
                    break;
                case 3:
                    CameraController.Instance.cameraPoint.setCameraMoveType(CameraMoveType.CableWayOver);
                    break;
                case 4:
                    CameraController.Instance.cameraPoint.setCameraMoveType(CameraMoveType.RampSheepCountry);
                    break;
                case 5:
                    CameraController.Instance.cameraPoint.setCameraMoveType(CameraMoveType.RampSheepCountryMiddle);
                    break;
                case 6:
                    CameraController.Instance.cameraPoint.setCameraMoveType(CameraMoveType.RampSheepCountryLeft);
                    break;
                case 7:
                    CameraController.Instance.cameraPoint.setCameraMoveType(CameraMoveType.ArchedDoor);
                    break;
                case 8:
                    CameraController.Instance.cameraPoint.setCameraMoveType(CameraMoveType.TransitionA);
                    break;
                case 9:
                    CameraController.Instance.cameraPoint.setCameraMoveType(CameraMoveType.TransitionB);
                    break;
                case 10:
                    CameraController.Instance.cameraPoint.setCameraMoveType(CameraMoveType.TransitionBOver);
                    break;
                // Unmatched values are ignored without any error, so a mistyped number in a scene
                // simply does nothing.
                default:
                    break;
            }
        }
    }
}
