/*
 * Flies a pooled item from its current spot to an end point along a cubic Bezier curve. The middle
 * control points are chosen at random, and the flight lasts maxBezierCount frames. At the end the
 * item deactivates so its controller can reuse it. The end point and control-point arrays are set
 * by the controller before ShowAnimation.
 */
using UnityEngine;
using System.Collections;

public class Item3DFly : MonoBehaviour
{
    Transform selfTransform;
    public Vector3 flyEndPoint;

    public Transform[] bezierP2;
    public Transform[] bezierP3;
    public int maxBezierCount = 20;
    public float A1 = 5; // 用A1 和 带球循环次数来计算出全部的 T值，完成一次大贝塞尔曲线，属于fly1动画的参数

    public void SetFlyEndPoint(Vector3 flyPoint)
    {
        flyEndPoint = flyPoint;
    }
    public void SetBezierP2(Transform[] p2)
    {
        bezierP2 = p2;
    }
    public void SetBezierP3(Transform[] p3)
    {
        bezierP3 = p3;
    }
    public void ShowAnimation()
    {
        // Stopping first restarts the flight cleanly if the item is shown again while still
        // moving.
        StopCoroutine("Move");
        StartCoroutine("Move");
    }

    IEnumerator Move()
    {
        // Random.Range with ints excludes the upper bound, so any entry can be picked, and each
        // array needs at least one.
        int index = Random.Range(0, bezierP2.Length);
        int index2 = Random.Range(0, bezierP3.Length);

        Bezier myBezier = new Bezier(transform.localPosition, bezierP2[index].localPosition, bezierP3[index2].localPosition, flyEndPoint);
        int i;
        for (i = 0; i < maxBezierCount; i++)
        {
            // t steps linearly as i/maxBezierCount. With 20 frames it runs 0, 0.05 … 0.95, so the
            // last position shown before hiding is at t=0.95.
            transform.localPosition = myBezier.GetPointAtTime(i * (1.0f / maxBezierCount));//修改时间
            yield return null;
        }
        DispearComplete();
    }

    void DispearComplete()
    {
        gameObject.SetActive(false);
    }


}
