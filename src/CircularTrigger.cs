/*
 * When the hero enters, reparents the hero under centerPoint, stops its movement and any iTween on
 * it, then turns centerPoint linearly to -360 degrees on x over five seconds, carrying the hero
 * along.
 */
using UnityEngine;

public class CircularTrigger : MonoBehaviour
{
    public Transform centerPoint;
    GameObject hero;
    void Start()
    {
        hero = PlayerSession.getInstance().heroController.gameObject;
    }
    private void OnTriggerEnter(Collider other)
    {
        if (other.tag.Equals(GameTagEnum.HERO.ToString()))
        {
            hero.transform.parent = centerPoint;
            PlayerSession.getInstance().heroMoveController.StopMove();
            iTween.Stop(hero);
            iTween.RotateTo(centerPoint.gameObject, iTween.Hash("rotation", new Vector3(-360, 0, 0), "time", 5.0f, "easetype", iTween.EaseType.linear));
        }
    }
}
