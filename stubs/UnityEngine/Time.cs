// Stand-in of UnityEngine.Time: clocks advanced by Engine.Frame.
namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1f;
        public static float deltaTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float time { get; private set; }
        /// <summary>
        /// Moves only by frame steps here; Unity reads the real clock.
        /// </summary>
        public static float realtimeSinceStartup { get; private set; }

        internal static void Advance(float dt)
        {
            unscaledDeltaTime = dt;
            deltaTime = dt * timeScale;
            time += deltaTime;
            realtimeSinceStartup += dt;
        }

        internal static void Reset()
        {
            timeScale = 1f;
            deltaTime = unscaledDeltaTime = time = realtimeSinceStartup = 0f;
        }
    }
}
