/*
 * Turns the hero right when it enters this trigger. The hero's own movement stops, and iTween
 * moves the hero along the flags path while rotating its heroNode to local Y 90 over the same two
 * seconds. When the rotation ends, heroMoveFinish hands control back through RightArcFinish. The
 * map is told to update for a right turn twice: on entry, and again one frame later.
 */
using UnityEngine;
using System.Collections;

public class TriggerDoorRight : MonoBehaviour {

    private MapTile pparent;

    public System.Collections.Generic.List<Transform> flags;
    private float pathTimes = 2.0f;

    void Start() {
        // MapTile is read from the grandparent, so this trigger has to sit two levels below its
        // tile.
        pparent = gameObject.transform.parent.gameObject.transform.parent.gameObject.GetComponent<MapTile>();
    }

    IEnumerator OnTriggerEnter(Collider other) {
        if (other.tag.Equals(GameTagEnum.HERO.ToString())) {
            PlayerSession.getInstance().heroMoveController.StopMove();
            Hashtable ht = new Hashtable();
            ht.Add("path", flags.ToArray());
            ht.Add("time", pathTimes);
            ht.Add("easeType", iTween.EaseType.linear);
            iTween.MoveTo(PlayerSession.getInstance().heroController.gameObject, ht);

            ht = new Hashtable();
            ht.Add("rotation", new Vector3(0, 90, 0));
            ht.Add("time", pathTimes);
            ht.Add("islocal", true);
            ht.Add("easetype", iTween.EaseType.linear);

            // iTween calls heroMoveFinish by name on this object, so renaming that method silently
            // drops the callback.
            ht.Add("oncompletetarget", gameObject);
            ht.Add("oncomplete", "heroMoveFinish");
            iTween.RotateTo(PlayerSession.getInstance().heroController.heroNode.gameObject, ht);

            NotifyUtil.SendNotifyToLogic(MapControllerEnum.UpdateTile, RoadDirectionTypeEnum.Right);
            yield return null;

            NotifyUtil.SendNotifyToLogic(MapControllerEnum.UpdateTile, RoadDirectionTypeEnum.Right);
        }
    }
    public void heroMoveFinish() {
        PlayerSession.getInstance().heroMoveController.RightArcFinish();

    }
}
