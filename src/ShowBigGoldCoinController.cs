/*
 * Shows a pooled gold-coin popup for a score. ShowAlert tells every pooled ShowGetGoldCoin to
 * disappear, then a coroutine waits one frame, takes an inactive instance or instantiates a new
 * one, places it at this transform's origin and gives it the fly end point, Bézier control points,
 * score and icon before calling Show.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class ShowBigGoldCoinController : MonoBehaviour {

    public List<ShowGetGoldCoin> showGetGoldCoinList;

    public GameObject showGetColdCoinPrefab;

    public Transform flyStarEndPoint;
    public Transform[] beizerP2;
    public Transform[] beizerP3;


    void Start()
    {
        if (showGetColdCoinPrefab == null)
        {
            Debug.LogError("showGetColdCoinPrefab template is null!!!");
        }
        showGetGoldCoinList = new List<ShowGetGoldCoin>();
    }

    public void ShowAlert(int score)
    {
        foreach (ShowGetGoldCoin item in showGetGoldCoinList)
        {
            item.Dispear();
        }

        StartCoroutine((ShowOne(score)));
    }

    IEnumerator ShowOne(int score)
    {
        // Waiting one frame means GetShowPrefab runs after the Dispear calls have had a frame to
        // take effect.
        yield return null;
        GameObject go = GetShowPrefab();

        go.transform.parent = transform;
        go.transform.localScale = Vector3.one;
        go.transform.localPosition = Vector3.zero;

        ShowGetGoldCoin comp = go.GetComponent<ShowGetGoldCoin>();
        if (comp != null)
        {
            go.SetActive(true); 
            comp.SetFlyEndPoint(flyStarEndPoint.localPosition);
            comp.SetBezierP2(beizerP2);
            comp.SetBezierP3(beizerP3);
            comp.SetScore(score);
            comp.SetIcon();
            comp.Show();
        }
    }

    GameObject GetShowPrefab()
    {
        for (int i = 0; i < showGetGoldCoinList.Count; i++)
        {
            // An instance counts as free when its own object is inactive; the list grows only when
            // none is free.
            if (!showGetGoldCoinList[i].gameObject.activeSelf)
            {
                return showGetGoldCoinList[i].gameObject;
            }
        }
        GameObject go = Instantiate(showGetColdCoinPrefab) as GameObject;

        ShowGetGoldCoin comp = go.GetComponent<ShowGetGoldCoin>();

        showGetGoldCoinList.Add(comp);
        return go;
    }
}
