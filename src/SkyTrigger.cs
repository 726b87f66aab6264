/*
 * On hero entry, asks map logic to update a Middle tile twice, one frame apart; returning
 * IEnumerator makes Unity run this callback as a coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SkyTrigger : MonoBehaviour {

	IEnumerator OnTriggerEnter (Collider other)
	{
		if (other.tag.Equals (GameTagEnum.HERO.ToString ())) {
			Debug.Log ("I am SkyTrigger");
			NotifyUtil.SendNotifyToLogic (MapControllerEnum.UpdateTile, RoadDirectionTypeEnum.Middle);
			yield return null;
			NotifyUtil.SendNotifyToLogic (MapControllerEnum.UpdateTile, RoadDirectionTypeEnum.Middle);
		}
	}
}
