/*
 * Animates pooled items along a straight path: ItemFly picks the first inactive GameObject in
 * itemList and hands it to one of ten coroutine slots. Each slot shows its item, lerps the item's
 * local position from (x, y, z) to (add_X, add_Y, add_Z) over flyTime seconds, then snaps it back
 * to zero and hides it. Each slot owns a currentSelectN field and an isStartCoroutineNFinished
 * flag, and is free while that flag is true, so at most ten items fly at once. Hiding the item at
 * the end makes it available to ItemFly again.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ItemsFly : MonoBehaviour
{
    /// <summary>
    /// Set by the most recent Awake, so GetInstance returns null until some ItemsFly has woken, and
    /// a second instance in the scene replaces the first.
    /// </summary>
    private static ItemsFly instance = null;
    public static ItemsFly GetInstance()
    {
        return instance;
    }

    private void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Pool of items to launch; an item counts as available only while activeSelf is false. It must
    /// be assigned before ItemFly is called.
    /// </summary>
    public List<GameObject> itemList;
    /// <summary>
    /// Item owned by each slot; written only by ItemFly while that slot's flag is true, and read by
    /// the matching FlyIEnumeratorN.
    /// </summary>
    private GameObject currentSelect1;
    private GameObject currentSelect2;
    private GameObject currentSelect3;
    private GameObject currentSelect4;
    private GameObject currentSelect5;
    private GameObject currentSelect6;
    private GameObject currentSelect7;
    private GameObject currentSelect8;
    private GameObject currentSelect9;
    private GameObject currentSelect10;

    /// <summary>
    /// Start point of every flight. No code in this class writes these, so each flight starts at
    /// (0, 0, 0).
    /// </summary>
    private float x;
    private float y;
    private float z;

    /// <summary>
    /// End point in the item's local space; with the defaults a flight ends near (2, 4, 10).
    /// </summary>
    public float add_X = 2f;
    public float add_Y = 4f;
    public float add_Z = 10f;

    /// <summary>
    /// Seconds per flight; read once when a coroutine starts, so a change affects only later
    /// flights.
    /// </summary>
    public float flyTime = 1f;

    /// <summary>
    /// Launches at most one item per call. A coroutine runs synchronously up to its first yield, so
    /// the item is already active and the slot flag already false when StartCoroutine returns. A
    /// second call in the same frame therefore picks the next inactive item and the next free slot:
    /// with all slots free, two calls send item A to slot 1 and item B to slot 2.
    /// </summary>
    public void ItemFly()
    {
        for (int i = 0; i < itemList.Count; i++)
        {
            // Items already active, whether flying or shown by other code, are skipped.
            if (!itemList[i].activeSelf)
            {
                if (isStartCoroutine1Finished)
                {
                    currentSelect1 = itemList[i];
                    StartCoroutine("FlyIEnumerator1");
                }
                else if (isStartCoroutine2Finished)
                {
                    currentSelect2 = itemList[i];
                    StartCoroutine("FlyIEnumerator2");
                }
                else if (isStartCoroutine3Finished)
                {
                    currentSelect3 = itemList[i];
                    StartCoroutine("FlyIEnumerator3");
                }
                else if (isStartCoroutine4Finished)
                {
                    currentSelect4 = itemList[i];
                    StartCoroutine("FlyIEnumerator4");
                }
                else if (isStartCoroutine5Finished)
                {
                    currentSelect5 = itemList[i];
                    StartCoroutine("FlyIEnumerator5");
                }
                else if (isStartCoroutine6Finished)
                {
                    currentSelect6 = itemList[i];
                    StartCoroutine("FlyIEnumerator6");
                }
                else if (isStartCoroutine7Finished)
                {
                    currentSelect7 = itemList[i];
                    StartCoroutine("FlyIEnumerator7");
                }
                else if (isStartCoroutine8Finished)
                {
                    currentSelect8 = itemList[i];
                    StartCoroutine("FlyIEnumerator8");
                }
                else if (isStartCoroutine9Finished)
                {
                    currentSelect9 = itemList[i];
                    StartCoroutine("FlyIEnumerator9");
                }
                else if (isStartCoroutine10Finished)
                {
                    currentSelect10 = itemList[i];
                    StartCoroutine("FlyIEnumerator10");
                }
                // Stops after the first inactive item even when every slot is busy, so in that
                // case the call launches nothing.
                break;
            }
        }
    }

    /// <summary>
    /// True while slot 1 is free; cleared when FlyIEnumerator1 starts and set again only after its
    /// item is hidden.
    /// </summary>
    private bool isStartCoroutine1Finished = true;
    IEnumerator FlyIEnumerator1()
    {
        isStartCoroutine1Finished = false;
        // Activating first keeps ItemFly from choosing this item again during the flight.
        currentSelect1.SetActive(true);
        float time = 0;
        float spentTime = flyTime;
        // Mathf.Lerp clamps t to 0..1. With flyTime 1 and the default targets, at time 0.5 the
        // item sits at (1, 2, 5). The last frame drawn may fall short of t = 1, because the loop
        // ends once time passes flyTime.
        while (time <= spentTime)
        {
            currentSelect1.transform.localPosition = new Vector3(
                Mathf.Lerp(x, add_X, time / spentTime),
                Mathf.Lerp(y, add_Y, time / spentTime),
                Mathf.Lerp(z, add_Z, time / spentTime));
            // Advanced after the move, so the first frame shows the start point.
            time += Time.deltaTime;
            yield return null;
        }

        // Resetting to zero before hiding leaves the item at the origin for its next flight.
        currentSelect1.transform.localPosition = Vector3.zero;
        currentSelect1.SetActive(false);
        // Set last, so the slot cannot be reused while this item is still visible.
        isStartCoroutine1Finished = true;
    }

    /// <summary>
    /// Slot 2 repeats slot 1 with its own item field and flag; slots 3 to 10 follow the same
    /// pattern.
    /// </summary>
    private bool isStartCoroutine2Finished = true;
    IEnumerator FlyIEnumerator2()
    {
        isStartCoroutine2Finished = false;
        currentSelect2.SetActive(true);
        float time = 0;
        float spentTime = flyTime;
        while (time <= spentTime)
        {
            currentSelect2.transform.localPosition = new Vector3(
                Mathf.Lerp(x, add_X, time / spentTime),
                Mathf.Lerp(y, add_Y, time / spentTime),
                Mathf.Lerp(z, add_Z, time / spentTime));
            time += Time.deltaTime;
            yield return null;
        }

        currentSelect2.transform.localPosition = Vector3.zero;
        currentSelect2.SetActive(false);
        isStartCoroutine2Finished = true;
    }

    private bool isStartCoroutine3Finished = true;
    IEnumerator FlyIEnumerator3()
    {
        isStartCoroutine3Finished = false;
        currentSelect3.SetActive(true);
        float time = 0;
        float spentTime = flyTime;
        while (time <= spentTime)
        {
            currentSelect3.transform.localPosition = new Vector3(
                Mathf.Lerp(x, add_X, time / spentTime),
                Mathf.Lerp(y, add_Y, time / spentTime),
                Mathf.Lerp(z, add_Z, time / spentTime));
            time += Time.deltaTime;
            yield return null;
        }

        currentSelect3.transform.localPosition = Vector3.zero;
        currentSelect3.SetActive(false);
        isStartCoroutine3Finished = true;
    }

    private bool isStartCoroutine4Finished = true;
    IEnumerator FlyIEnumerator4()
    {
        isStartCoroutine4Finished = false;
        currentSelect4.SetActive(true);
        float time = 0;
        float spentTime = flyTime;
        while (time <= spentTime)
        {
            currentSelect4.transform.localPosition = new Vector3(
                Mathf.Lerp(x, add_X, time / spentTime),
                Mathf.Lerp(y, add_Y, time / spentTime),
                Mathf.Lerp(z, add_Z, time / spentTime));
            time += Time.deltaTime;
            yield return null;
        }

        currentSelect4.transform.localPosition = Vector3.zero;
        currentSelect4.SetActive(false);
        isStartCoroutine4Finished = true;
    }

    private bool isStartCoroutine5Finished = true;
    IEnumerator FlyIEnumerator5()
    {
        isStartCoroutine5Finished = false;
        currentSelect5.SetActive(true);
        float time = 0;
        float spentTime = flyTime;
        while (time <= spentTime)
        {
            currentSelect5.transform.localPosition = new Vector3(
                Mathf.Lerp(x, add_X, time / spentTime),
                Mathf.Lerp(y, add_Y, time / spentTime),
                Mathf.Lerp(z, add_Z, time / spentTime));
            time += Time.deltaTime;
            yield return null;
        }

        currentSelect5.transform.localPosition = Vector3.zero;
        currentSelect5.SetActive(false);
        isStartCoroutine5Finished = true;
    }

    private bool isStartCoroutine6Finished = true;
    IEnumerator FlyIEnumerator6()
    {
        isStartCoroutine6Finished = false;
        currentSelect6.SetActive(true);
        float time = 0;
        float spentTime = flyTime;
        while (time <= spentTime)
        {
            currentSelect6.transform.localPosition = new Vector3(
                Mathf.Lerp(x, add_X, time / spentTime),
                Mathf.Lerp(y, add_Y, time / spentTime),
                Mathf.Lerp(z, add_Z, time / spentTime));
            time += Time.deltaTime;
            yield return null;
        }

        currentSelect6.transform.localPosition = Vector3.zero;
        currentSelect6.SetActive(false);
        isStartCoroutine6Finished = true;
    }

    private bool isStartCoroutine7Finished = true;
    IEnumerator FlyIEnumerator7()
    {
        isStartCoroutine7Finished = false;
        currentSelect7.SetActive(true);
        float time = 0;
        float spentTime = flyTime;
        while (time <= spentTime)
        {
            currentSelect7.transform.localPosition = new Vector3(
                Mathf.Lerp(x, add_X, time / spentTime),
                Mathf.Lerp(y, add_Y, time / spentTime),
                Mathf.Lerp(z, add_Z, time / spentTime));
            time += Time.deltaTime;
            yield return null;
        }

        currentSelect7.transform.localPosition = Vector3.zero;
        currentSelect7.SetActive(false);
        isStartCoroutine7Finished = true;
    }

    private bool isStartCoroutine8Finished = true;
    IEnumerator FlyIEnumerator8()
    {
        isStartCoroutine8Finished = false;
        currentSelect8.SetActive(true);
        float time = 0;
        float spentTime = flyTime;
        while (time <= spentTime)
        {
            currentSelect8.transform.localPosition = new Vector3(
                Mathf.Lerp(x, add_X, time / spentTime),
                Mathf.Lerp(y, add_Y, time / spentTime),
                Mathf.Lerp(z, add_Z, time / spentTime));
            time += Time.deltaTime;
            yield return null;
        }

        currentSelect8.transform.localPosition = Vector3.zero;
        currentSelect8.SetActive(false);
        isStartCoroutine8Finished = true;
    }

    private bool isStartCoroutine9Finished = true;
    IEnumerator FlyIEnumerator9()
    {
        isStartCoroutine9Finished = false;
        currentSelect9.SetActive(true);
        float time = 0;
        float spentTime = flyTime;
        while (time <= spentTime)
        {
            currentSelect9.transform.localPosition = new Vector3(
                Mathf.Lerp(x, add_X, time / spentTime),
                Mathf.Lerp(y, add_Y, time / spentTime),
                Mathf.Lerp(z, add_Z, time / spentTime));
            time += Time.deltaTime;
            yield return null;
        }

        currentSelect9.transform.localPosition = Vector3.zero;
        currentSelect9.SetActive(false);
        isStartCoroutine9Finished = true;
    }

    /// <summary>
    /// Last slot; when its flag is also false, ItemFly finds no free slot.
    /// </summary>
    private bool isStartCoroutine10Finished = true;
    IEnumerator FlyIEnumerator10()
    {
        isStartCoroutine10Finished = false;
        currentSelect10.SetActive(true);
        float time = 0;
        float spentTime = flyTime;
        while (time <= spentTime)
        {
            currentSelect10.transform.localPosition = new Vector3(
                Mathf.Lerp(x, add_X, time / spentTime),
                Mathf.Lerp(y, add_Y, time / spentTime),
                Mathf.Lerp(z, add_Z, time / spentTime));
            time += Time.deltaTime;
            yield return null;
        }

        // As in slot 1, the item is reset and hidden before the slot is marked free.
        currentSelect10.transform.localPosition = Vector3.zero;
        currentSelect10.SetActive(false);
        isStartCoroutine10Finished = true;
    }

}
