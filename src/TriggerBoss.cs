/*
 * On hero entry, starts the boss encounter at this trigger's position, engages the camera point
 * and stops the hero's horizontal movement.
 */
using UnityEngine;

public class TriggerBoss : MonoBehaviour {

	void OnTriggerEnter(Collider other)
	{
		if (other.tag.Equals (GameTagEnum.HERO.ToString ())) {
			PlayerSession.getInstance().heroController.TriggerBoss(this.transform.position);
            CameraController.Instance.cameraPoint.CameraPointWork();
            NotifyUtil.SendNotifyToHero(HeroControllerEnum.StopHorizontalMove, false);
		}
	}
}
