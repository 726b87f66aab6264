/*
 * A singleton that launches missiles from a launcher transform. ShowDaoDan starts a coroutine that
 * takes an inactive pooled DaoDanFly for the chosen side, or creates and configures a new one. It
 * places the missile at that side's muzzle offset, waits delyTime, raises it 0.8 units over up to
 * 0.5 s, doubles its scale and hands it to DaoDanFly.ShowAnimation. The left and right sides keep
 * separate pools and separate Bezier control-point sets. GetInstance returns whichever instance
 * ran Awake last.
 */
using UnityEngine;
using System.Collections;

public class DaoDanShotingController : MonoBehaviour
{
    public Transform[] leftP2;
    public Transform[] leftP3;
    public Transform[] rightP2;
    public Transform[] rightP3;

    public Transform flyStarEndPoint;

    public GameObject daoDanFlyPrefab;

    public Transform daoDanFaSheQi;//导弹发射器

    /// <summary>
    /// These are per-side pools. An entry is free when its GameObject is inactive, which DaoDanFly
    /// sets when its flight ends.
    /// </summary>
    public System.Collections.Generic.List<DaoDanFly> daoDanFly_Left_List = new System.Collections.Generic.List<DaoDanFly>();
    public System.Collections.Generic.List<DaoDanFly> daoDanFly_Right_List = new System.Collections.Generic.List<DaoDanFly>();

    public float delyTime = 0.2f;

    private static DaoDanShotingController instance = null;

    void Awake()
    {
        instance = this;
    }
    public static DaoDanShotingController GetInstance()
    {
        return instance;
    }

    public void ShowDaoDan(bool isLeft)
    {
        StartCoroutine("ShowOne", isLeft);
    }


    IEnumerator ShowOne(bool isLeft)//要区分火箭筒左边发射的导弹还是右边发射的导弹
    {
        // Waiting one frame means two calls made in the same frame each run their own coroutine
        // before picking from the pool.
        yield return null;
        DaoDanFly comp = GetShowPrefab(isLeft);
        comp.gameObject.transform.parent = daoDanFaSheQi;
        comp.gameObject.transform.localScale = Vector3.one;
        comp.gameObject.transform.localRotation = Quaternion.Euler(new Vector3(270f, 0, 0));
        if (isLeft == true)
        {
            // The left and right muzzles mirror each other at ±0.079 on x.
            comp.gameObject.transform.localPosition = new Vector3(-0.079f, 0.27f, -0.093f);
        }
        else
        {
            comp.gameObject.transform.localPosition = new Vector3(0.079f, 0.27f, -0.093f);
        }
        if (comp != null)
        {
            comp.gameObject.SetActive(true);
            yield return new WaitForSeconds(delyTime);
            //导弹发射
            comp.gameObject.transform.parent = transform;
            comp.gameObject.transform.localRotation = Quaternion.Euler(new Vector3(270f, 0, 0));

            float time = 0;
            float spentTime = 0.5f;
            // The lift target is 0.8 above the missile's local y as read after the reparent.
            float targetHeight = comp.gameObject.transform.localPosition.y + 0.8f;
            while (time < spentTime)
            {
                // Each frame lerps from the current y with t rising 0.02 per frame, so the loop
                // runs at most 25 frames (0.5/0.02).
                comp.gameObject.transform.localPosition = new Vector3(comp.gameObject.transform.localPosition.x, Mathf.Lerp(comp.gameObject.transform.localPosition.y, targetHeight, time / spentTime), comp.gameObject.transform.localPosition.z);
                time += 0.02f;
                // The lift stops early once the height is within 0.1 of the target.
                if (Vector3.Distance(new Vector3(0, comp.gameObject.transform.localPosition.y, 0), new Vector3(0, targetHeight, 0)) < 0.1)//y轴高度为comp + 0.8f时停止发射
                    break;
                yield return null;
            }

            comp.gameObject.transform.localScale = Vector3.one * 2f;//导弹发射后原有的导弹变大化

            comp.ShowAnimation();

        }
    }

    /// <summary>
    /// 开始飞行
    /// </summary>
    void StartFly(DaoDanFly comp)
    {


    }


    /// <summary>
    /// Returns the first inactive missile in the side's list. Otherwise it instantiates one, gives
    /// it the end point and that side's control points, and adds it to the list. Pooled missiles
    /// keep the settings they got when created.
    /// </summary>
    DaoDanFly GetShowPrefab(bool isLeft)
    {
        if (isLeft)
        {
            for (int i = 0; i < daoDanFly_Left_List.Count; ++i)
            {
                if (!daoDanFly_Left_List[i].gameObject.activeSelf)
                {
                    return daoDanFly_Left_List[i];
                }
            }
        }
        else
        {
            for (int i = 0; i < daoDanFly_Right_List.Count; ++i)
            {
                if (!daoDanFly_Right_List[i].gameObject.activeSelf)
                {
                    return daoDanFly_Right_List[i];
                }
            }
        }

        GameObject go = Instantiate(daoDanFlyPrefab) as GameObject;
        DaoDanFly comp = go.GetComponent<DaoDanFly>();
        // The end point is taken as a local position, matching DaoDanFly's use of localPosition
        // once the missile sits under this controller.
        comp.SetFlyEndPoint(flyStarEndPoint.localPosition);
        if (isLeft)
        {
            comp.SetBezierP2(leftP2);
            comp.SetBezierP3(leftP3);
            daoDanFly_Left_List.Add(comp);
        }
        else
        {
            comp.SetBezierP2(rightP2);
            comp.SetBezierP3(rightP3);
            daoDanFly_Right_List.Add(comp);
        }
        return comp;
    }

}
