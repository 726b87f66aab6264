/*
 * A singleton that flies jinBi or yinBi items. Fly3DItemByType starts a coroutine that, one frame
 * later, takes an inactive Item3DFly of that type from its pool or instantiates one from the
 * matching prefab. It resets the item under this transform at the origin, activates it and starts
 * its flight. Both types share the same P2/P3 control points and end point. Any other TiaoZiType
 * gets null, and nothing flies.
 */
using UnityEngine;
using System.Collections;

public class Item3DFlyController : MonoBehaviour
{
    public Transform[] P2;
    public Transform[] P3;
    public GameObject jinBi;
    public GameObject yinBi;
    public Transform flyStarEndPoint;

    /// <summary>
    /// These are per-type pools. An item is free when inactive, which Item3DFly sets at the end of
    /// its flight.
    /// </summary>
    public System.Collections.Generic.List<Item3DFly> jinBiList = new System.Collections.Generic.List<Item3DFly>();
    public System.Collections.Generic.List<Item3DFly> yinBiList = new System.Collections.Generic.List<Item3DFly>();

    private static Item3DFlyController instance = null;

    void Awake()
    {
        instance = this;
    }
    public static Item3DFlyController GetInstance()
    {
        return instance;
    }

    public void Fly3DItemByType(TiaoZiType tiaoZiType)
    {
        StartCoroutine("ShowOne", tiaoZiType);
    }


    IEnumerator ShowOne(TiaoZiType tiaoZiType)
    {
        yield return null;
        Item3DFly comp = GetShowPrefab(tiaoZiType);
        if (comp != null)
        {
            // A pooled item is left wherever its last flight ended, so its transform is reset
            // every time it is reused.
            comp.gameObject.transform.parent = transform;
            comp.gameObject.transform.localScale = Vector3.one;
            comp.gameObject.transform.localPosition = Vector3.zero;
            comp.gameObject.transform.localRotation = Quaternion.Euler(new Vector3(270f, 0, 0));
            comp.gameObject.SetActive(true);
            comp.ShowAnimation();
        }
    }


    /// <summary>
    /// Works in two passes. The first switch searches the pool, and its break falls through to
    /// creation. Types other than jinBi and yinBi match neither switch, leave go null, and return
    /// null.
    /// </summary>
    Item3DFly GetShowPrefab(TiaoZiType tiaoZiType)
    {
        switch (tiaoZiType)
        {
            case TiaoZiType.jinBi:
                for (int i = 0; i < jinBiList.Count; ++i)
                {
                    if (!jinBiList[i].gameObject.activeSelf)
                    {
                        return jinBiList[i];
                    }
                }
                break;
            case TiaoZiType.yinBi:
                for (int i = 0; i < yinBiList.Count; ++i)
                {
                    if (!yinBiList[i].gameObject.activeSelf)
                    {
                        return yinBiList[i];
                    }
                }
                break;
        }
        GameObject go = null;

        switch (tiaoZiType)
        {
            case TiaoZiType.jinBi:
                go = Instantiate(jinBi) as GameObject;
                break;
            case TiaoZiType.yinBi:
                go = Instantiate(yinBi) as GameObject;
                break;
        }

        if (go != null)
        {
            Item3DFly comp = go.GetComponent<Item3DFly>();
            // The end point and control points are set only at creation, so pooled items keep
            // them.
            comp.SetFlyEndPoint(flyStarEndPoint.localPosition);
            comp.SetBezierP2(P2);
            comp.SetBezierP3(P3);
            switch (tiaoZiType)
            {
                case TiaoZiType.jinBi:
                    jinBiList.Add(comp);
                    break;
                case TiaoZiType.yinBi:
                    yinBiList.Add(comp);
                    break;
                default:
                    break;
            }
            return comp;
        }
        return null;
    }
}
