// Stand-in of the EasyTouch gesture add-on: swipe events raised from UnityEngine.Input touches.
using System;
using UnityEngine;

public class Gesture
{
    /// <summary>
    /// Only the swipe direction is set here; EasyTouch's Gesture also carries the touch position,
    /// swipe length and other finger data.
    /// </summary>
    public EasyTouch.SwipeType swipe;
}

public static class EasyTouch
{
    public enum SwipeType { Left, Right, Up, Down, Other }

    public delegate void SwipeHandler(Gesture gesture);

    static SwipeHandler swipeStart, swipe, swipeEnd;
    static Driver driver;

    public static event SwipeHandler On_SwipeStart { add { Drive(); swipeStart += value; } remove { swipeStart -= value; } }
    public static event SwipeHandler On_Swipe { add { Drive(); swipe += value; } remove { swipe -= value; } }
    public static event SwipeHandler On_SwipeEnd { add { Drive(); swipeEnd += value; } remove { swipeEnd -= value; } }

    static void Drive()
    {
        if (driver != null) return;
        var go = new GameObject("EasyTouch");
        UnityEngine.Object.DontDestroyOnLoad(go);
        driver = go.AddComponent<Driver>();
    }

    /// <summary>Follows the first touch: Began remembers the start, Moved swipes, Ended or Canceled ends the swipe.</summary>
    class Driver : MonoBehaviour
    {
        Vector2 start;
        bool down, swiping;

        void Update()
        {
            // Only real touches drive swipes here, whereas EasyTouch can also simulate touches
            // with the mouse.
            Touch[] touches = Input.touches;
            if (touches.Length == 0) return;
            Touch t = touches[0];
            switch (t.phase)
            {
                case TouchPhase.Began:
                    start = t.position;
                    down = true;
                    swiping = false;
                    break;
                case TouchPhase.Moved:
                    if (!down) break;
                    if (!swiping)
                    {
                        swiping = true;
                        swipeStart?.Invoke(Make(t));
                    }
                    swipe?.Invoke(Make(t));
                    break;
                case TouchPhase.Ended:
                case TouchPhase.Canceled:
                    if (swiping) swipeEnd?.Invoke(Make(t));
                    down = swiping = false;
                    break;
            }
        }

        Gesture Make(Touch t)
        {
            Vector2 d = t.position - start;
            SwipeType type = SwipeType.Other;
            if (Math.Abs(d.x) > Math.Abs(d.y)) type = d.x > 0f ? SwipeType.Right : SwipeType.Left;
            else if (Math.Abs(d.y) > Math.Abs(d.x)) type = d.y > 0f ? SwipeType.Up : SwipeType.Down;
            return new Gesture { swipe = type };
        }
    }
}
