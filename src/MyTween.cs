/*
 * Runs a coroutine that calls back every frame with a value moving linearly from start to end over
 * duration seconds.
 */
using UnityEngine;
using System.Collections;

public class MyTween {


    public static IEnumerator To(float duration, System.Action<float> callback)
    {
       return To(duration, 0, 1, callback);
    }
    /// <summary>
    /// The last callback gets endValue, because Lerp clamps and the loop only exits on the next
    /// check. With a duration of zero or less, the callback never runs.
    /// </summary>
    public static IEnumerator To(float duration, float startValue, float endValue, System.Action<float> callback)
    {
        float start = Time.time;
        float end = duration + start;
        float durationInv = 1 / duration;
        float startMulDurationInv = start / duration;

        float t = Time.time;
        Debug.Log("test003");
        while (t < end)
        {
            t = Time.time;
            callback(Mathf.Lerp(startValue, endValue, t * durationInv - startMulDurationInv));
            yield return null;
        }
    }
}
