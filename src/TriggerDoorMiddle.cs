using UnityEngine;
using System.Collections;

/// <summary>
/// When the hero enters, it starts the camera point, updates the map for straight travel, stops
/// horizontal movement, and repeats the map update a frame later.
/// </summary>
public class TriggerDoorMiddle : MonoBehaviour {

    IEnumerator OnTriggerEnter(Collider other) {

        if (other.tag.Equals(GameTagEnum.HERO.ToString())) {


            CameraController.Instance.cameraPoint.CameraPointWork();

            NotifyUtil.SendNotifyToLogic(MapControllerEnum.UpdateTile, RoadDirectionTypeEnum.Middle);

            NotifyUtil.SendNotifyToHero(HeroControllerEnum.StopHorizontalMove, true);
            yield return null;

            NotifyUtil.SendNotifyToLogic(MapControllerEnum.UpdateTile, RoadDirectionTypeEnum.Middle);
        }
    }
}
