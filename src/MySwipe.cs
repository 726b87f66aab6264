using UnityEngine;

/// <summary>
/// Holds the start and end of one touch drag, in screen pixels, with the times.
/// </summary>
public class MySwipe {

    public float startTime;       // Time the swipe started
    public float endTime;         // Time the swipe ended
    public Vector3 start;         // Position the swipe started
    public Vector3 end;           // Position the swipe ended
}
