/*
 * Scatters this object's child pieces when any collider enters and restores them when the flight
 * ends. Only a collider tagged as the hero also gets the obstruct sound and one point of hurt and
 * hides the statue. Each entry saves every child's and grandchild's local pose, picks a random
 * heading and spin per child, and starts a countdown. Update flies the pieces until it runs out,
 * then PutPiecesBack writes the saved poses back.
 */
using UnityEngine;
using System.Collections.Generic;

public class ObstructTriggerMove : MonoBehaviour
{
    private bool isCollider;
    /// <summary>
    /// Countdown lowered by 0.1 per frame; starting from 8 it lasts about 80 frames, so its span in
    /// seconds follows the frame rate.
    /// </summary>
    private float time;
    public ItemSpawn statue;
    private List<GameObject> goList = new List<GameObject>();
    private List<GameObject> goChildList = new List<GameObject>();
    private List<Vector3> posList = new List<Vector3>();
    private List<Vector3> goTransList = new List<Vector3>();
    private List<Vector3> goChildTransList = new List<Vector3>();
    private List<Quaternion> goRoList = new List<Quaternion>();
    private List<Quaternion> goRoChildList = new List<Quaternion>();
    private List<Vector3> rot = new List<Vector3>();
    void Start()
    {

    }
    void Update()
    {
        if (isCollider)
        {
            time -= .1f;
            for (int i = 0; i < goList.Count; i++)
            {
                // Translate moves along the piece's own forward, which the LookRotation below
                // keeps aimed along posList[i].
                goList[i].transform.Translate(Vector3.forward * 30f * Time.deltaTime);
                // Integer Random.Range excludes 3, so y falls by 0, 1 or 2 per frame and the
                // heading bends downward.
                posList[i] += new Vector3(0, -Random.Range(0, 3), 0);
                Quaternion newr = Quaternion.LookRotation(posList[i]);
                goList[i].transform.rotation = newr;
                // Spin goes to entry i of the flat goChildList, which matches child i only when
                // each child has exactly one grandchild.
                goChildList[i].transform.Rotate(rot[i] * Random.Range(0, 10) * Time.deltaTime);
            }
            if (time < 0)//time格子消失的时间
            {
                isCollider = false;
                PutPiecesBack();
            }
        }
    }

    void PutPiecesBack()
    {
        for (int i = 0; i < goList.Count; i++)
        {
            goList[i].transform.localPosition = goTransList[i];
            goList[i].transform.localRotation = goRoList[i];
            goChildList[i].transform.localPosition = goChildTransList[i];
            goChildList[i].transform.localRotation = goRoChildList[i];
        }
    }
    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag(HeroController.HERO))
        {
            MusicManager.GetInstance().PlayObstructs();
            PlayerSession.getInstance().heroController.OnHeroWithHurt(1);
            if(statue != null)
            {
                statue.setMyActive(false);
            }
        }
        // Restoring before the lists are cleared makes the positions recorded below the resting
        // ones, not mid-flight ones.
        if (isCollider)
        {
            PutPiecesBack();
        }
        isCollider = true;
        time = 8;
        rot.Clear();
        posList.Clear();
        goList.Clear();
        goChildList.Clear();
        goTransList.Clear();
        goChildTransList.Clear();
        int i = 1;
        foreach (Transform go in transform)
        {
            i++;
            goList.Add(go.gameObject);
            goTransList.Add(go.localPosition);
			// Left pieces get heading x -8 to -5, right pieces 4 to 7 and middle pieces -2 to 1.
			// All get height 20 to 29 and forward 50, with yaw ranges -90 to -61, -30 to 29 and 60
			// to 89.
			if (go.localPosition.x < -.5f)
			{
				posList.Add(new Vector3(Random.Range(-8, -4), Random.Range(20, 30), 50f));
				rot.Add(new Vector3(0, Random.Range(-90, -60), Random.Range(-90, 90)));
			}
			else
			{
				if (go.localPosition.x > .5f)
				{
					posList.Add(new Vector3(Random.Range(4, 8), Random.Range(20, 30), 50f));
					rot.Add(new Vector3(0, Random.Range(-30, 30), Random.Range(-90, 90)));
				}
				else
				{
					posList.Add(new Vector3(Random.Range(-2, 2), Random.Range(20, 30), 50f));
					rot.Add(new Vector3(0, Random.Range(60, 90), Random.Range(-90, 90)));
				}
			}
            // goRoList is appended on every entry without being cleared, so PutPiecesBack reads
            // the rotations saved on the first entry.
            goRoList.Add(go.localRotation);
            foreach (Transform child in go)
            {
                // Grandchildren are appended in child order, flattening all of them into one list.
                goChildList.Add(child.gameObject);
                goChildTransList.Add(child.localPosition);
                goRoChildList.Add(child.localRotation);
            }
        }
    }
}
