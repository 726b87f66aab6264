/*
 * Gives each instance a random ping-pong bob. At Start its TweenPosition target is set to one of
 * two heights and its duration to one of eleven times, so several of these move out of step.
 */
using UnityEngine;

public class CheerManController : MonoBehaviour
{
    public TweenPosition thisTweenPosition;
    float[] heights = new float[] { 0.4f, 0.45f};
    float[] times = new float[] {0.3f, 0.31f, 0.32f, 0.33f, 0.34f, 0.35f, 0.36f, 0.37f, 0.38f, 0.39f, 0.40f };
    // Use this for initialization
    void Start()
    {
        UpdateTweenPositionData();
    }

    private void UpdateTweenPositionData()
    {
        if (thisTweenPosition != null)
        {
            // Random.Range with ints excludes the upper bound, so the index here is 0 or 1.
            thisTweenPosition.to = new Vector3(0, heights[Random.Range(0, heights.Length)], 0);
            thisTweenPosition.duration = times[Random.Range(0, times.Length)];
            thisTweenPosition.style = UITweener.Style.PingPong;
        }
        else
        {
            Debug.Log("TweenPosition is null");
        }
    }
}
