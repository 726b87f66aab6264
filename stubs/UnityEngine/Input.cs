// Stand-in of UnityEngine.Input: keys and touches that the caller feeds before a frame.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    public enum KeyCode
    {
        None = 0, Escape = 27, Space = 32, Alpha1 = 49, Alpha2 = 50,
        A = 97, C = 99, E = 101, G = 103, K = 107, L = 108, M = 109, N = 110, P = 112, Q = 113, R = 114, S = 115, T = 116,
        W = 119, Z = 122, UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
        static Touch[] current = new Touch[0];

        /// <summary>Presses a key: GetKeyDown is true for the next frame, GetKey until ReleaseKey.</summary>
        public static void PressKey(KeyCode key) { held.Add(key); down.Add(key); }

        public static void ReleaseKey(KeyCode key) { held.Remove(key); }

        /// <summary>The touches the next frame reads; they last that one frame.</summary>
        public static void SetTouches(params Touch[] touches) { current = touches; }

        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
        public static bool GetKey(KeyCode key) { return held.Contains(key); }
        public static Touch[] touches { get { return (Touch[])current.Clone(); } }
        public static int touchCount { get { return current.Length; } }

        internal static void EndFrame()
        {
            down.Clear();
            current = new Touch[0];
        }
    }
}
