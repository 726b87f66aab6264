/*
 * Scatters this object's child pieces when the hero, or a WIDICHONGCI-tagged collider, runs into
 * it, and puts them back when the object is disabled. OnTriggerEnter hurts the hero, plays a
 * sound, hides the linked statue and records each direct child's and grandchild's local pose. It
 * also gives each child a random heading and spin. While isCollider holds, Update drives every
 * child forward along its drifting heading and spins the matching grandchild. OnDisable clears the
 * flag, restores the collider center and writes the saved poses back.
 */
using UnityEngine;
using System.Collections.Generic;

public class CombinObstructTrigger : MonoBehaviour
{
    private bool isCollider;
    /// <summary>
    /// Countdown that Update lowers by a fixed 0.1 per frame rather than by elapsed time, so its
    /// length in seconds depends on the frame rate.
    /// </summary>
    private float time;
    public ItemSpawn statue;
    public AudioTypeEnum audioType = AudioTypeEnum.Box;
    private List<GameObject> goList = new List<GameObject>();
    private List<GameObject> goChildList = new List<GameObject>();
    /// <summary>
    /// Per-child heading vector, matched to goList by index, fed to LookRotation each frame.
    /// </summary>
    private List<Vector3> posList = new List<Vector3>();
    private List<Vector3> goTransList = new List<Vector3>();
    private List<Vector3> goChildTransList = new List<Vector3>();
    private List<Quaternion> goRoList = new List<Quaternion>();
    private List<Quaternion> goRoChildList = new List<Quaternion>();
    /// <summary>
    /// Per-child spin in Euler degrees, applied to the grandchild at the same index.
    /// </summary>
    private List<Vector3> rot = new List<Vector3>();

    private void Update()
    {
        if (isCollider)
        {
            time -= .1f;
            for (int i = 0; i < goList.Count; i++)
            {
                // Translate moves along the piece's own forward, which the LookRotation below
                // keeps aimed along posList[i].
                goList[i].transform.Translate(Vector3.forward * 50f * Time.deltaTime);
                // Integer Random.Range excludes its upper bound, so y drops by 0, 1 or 2 each
                // frame and the heading bends steadily downward.
                posList[i] += new Vector3(0f, -Random.Range(0, 3), 0f);
                Quaternion newr = Quaternion.LookRotation(posList[i]);
                goList[i].transform.rotation = newr;
                // Child i is paired with entry i of the flat goChildList, so the pairing lines up
                // only when each child holds exactly one grandchild.
                goChildList[i].transform.Rotate(rot[i] * Random.Range(0, 10) * Time.deltaTime);
            }
            if (time < 0f)
            {
                // When the countdown ends the pieces stay where they landed; only OnDisable puts
                // them back.
                isCollider = false;
            }
        }
    }
    void OnDisable()
    {
        isCollider = false;
        // Returns the box collider to a zero center, undoing the 10-unit drop made on a hit.
        this.gameObject.GetComponent<BoxCollider>().center = new Vector3(0, 0, 0);
        for (int i = 0; i < goList.Count; i++)
        {
            // Parents go back to their saved goTransList and goRoList values.
            goList[i].transform.localPosition = goTransList[i];
            goList[i].transform.localRotation = goRoList[i];
            goChildList[i].transform.localPosition = goChildTransList[i];
            goChildList[i].transform.localRotation = goRoChildList[i];
        }
    }
    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag(HeroController.HERO) || other.CompareTag(HeroController.WIDICHONGCI))
        {
            // Moves the trigger volume 10 units below its usual place until OnDisable resets it.
            this.gameObject.GetComponent<BoxCollider>().center = new Vector3(0, -10, 0);
            PlayObstructsVoice();
            PlayerSession.getInstance().heroController.OnHeroWithHurt(1);
            if(statue != null)
            {
                statue.setMyActive(false);
            }

            isCollider = true;
            // Starting from 28 with the 0.1-per-frame decrement, the flight lasts about 280
            // frames.
            time = 28f;
            rot.Clear();
            posList.Clear();
            goList.Clear();
            goChildList.Clear();
            goTransList.Clear();
            goChildTransList.Clear();
            int i = 1;
            // Only direct children are scattered; their own children are recorded below for
            // spinning and reset.
            foreach (Transform go in transform)
            {
                i++;
                goList.Add(go.gameObject);
                goTransList.Add(go.localPosition);
                // With integer bounds, left pieces (x below -0.5) get heading x -8 to -5 and yaw
                // -90 to -61. Right pieces (x above 0.5) get x 4 to 7 and yaw -30 to 29. Middle
                // pieces get x -2 to 1 and yaw 60 to 89. Every piece gets height 20 to 29, forward
                // 50 and roll -90 to 89.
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
                // goRoList is never cleared, so it keeps growing on each hit. Its first entries,
                // saved on the first hit, are the ones read back on reset.
                goRoList.Add(go.localRotation);
                // Grandchildren are appended in child order, flattening all of them into one list.
                foreach (Transform child in go)
                {
                    goChildList.Add(child.gameObject);
                    goChildTransList.Add(child.localPosition);
                    goRoChildList.Add(child.localRotation);
                }
            }
        }
    }

    private void PlayObstructsVoice()
    {
        // The enum's integer value is used directly as the clip id in the asset pool.
        int audioId = (int)audioType;
        AudioClip clip = GameAssetPool.GetInstance().GetAudioClip(audioId);
        MusicManager.GetInstance().PlayAudio(clip);
    }
}
