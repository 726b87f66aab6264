/*
 * Drives the hero around a spiral road. On hero entry it hands the camera to the spiral view,
 * stops normal movement and tweens the hero object through every point position over 5.3 s.
 * Alongside that, a chain tweens goNull to one point every 0.1 s and rotates the hero model to
 * that point's rotation. When the chain passes the last point, nextPoint restores rotations,
 * movement, hero actions and the camera.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SpiralPathTrigger : MonoBehaviour {

    public GameObject obj;
    public Transform[] points;
    public Vector3[] heroRotation;
    private GameObject hero;
    public GameObject goNull;
    private int index = 0;
    private float spiralPathTime = 0.1f;


    List<Vector3> paths = new List<Vector3>();
	// Use this for initialization
	void Start () {
        
	}

    void OnTriggerEnter(Collider other)
    {
        // The path is rebuilt on every entry from any collider, before the tag check; the hero
        // case then indexes points[0], so points must not be empty.
        hero = PlayerSession.getInstance().heroController.gameObject;
        paths.Clear();
        for (int i = 0; i < points.Length; i++)
        {
            paths.Add(points[i].position);
        }
        if (other.CompareTag(HeroController.HERO))
        {
            CameraController.Instance.SpiralRoadCameraControl(this.gameObject.transform);
            PlayerSession.getInstance().heroMoveController.StopMove();
            PlayerSession.getInstance().heroController.heroNode.rotation = Quaternion.identity;
            index = 0;
            heroDo(points[index].position,points[index]);
            StartCoroutine(PathMove());
        }
    }

    IEnumerator PathMove()
    {
        // Tweens the hero along the whole path in one linear move, independent of the per-point
        // chain.
        iTween.MoveTo(hero, iTween.Hash("path", paths.ToArray(), "time", 5.3f, "easetype", iTween.EaseType.linear,
            "oncompletetarget", this.gameObject));
        yield return null;
    }

    private void heroDo(Vector3 position,Transform roration)
    {
        // When the tween ends, iTween calls nextPoint by name on this object, which is how the
        // per-point chain advances.
        iTween.MoveTo(goNull, iTween.Hash("position", position, "time", spiralPathTime, "easetype", iTween.EaseType.linear,
            "oncompletetarget", this.gameObject, "oncomplete", "nextPoint"));
        // Rotates heroNode in local space to the given point's rotation, over the same 0.1 s as
        // the goNull step.
        iTween.RotateTo(PlayerSession.getInstance().heroController.heroNode.gameObject, iTween.Hash("rotation", roration, "islocal", true, "time", spiralPathTime, "easetype", iTween.EaseType.linear));
    }

    /// <summary>
    /// Example with 4 points: heroDo runs for indices 0 to 3, and the fourth completion raises
    /// index to 4, which triggers the restore branch.
    /// </summary>
    void nextPoint()
    {
        index = index + 1;
        if (index< points.Length)
        {
            heroDo(points[index].position, points[index]);
        }
        else
        {
            hero.transform.rotation = Quaternion.identity;
            PlayerSession.getInstance().heroController.heroNode.rotation = Quaternion.identity;
            PlayerSession.getInstance().heroMoveController.ResetMove();
            PlayerSession.getInstance().heroMoveController.OpenHeroAction();
            CameraController.Instance.ResetCameraForSmooth();
        }
    }
}
