// Stand-in for UnityEngine.Random: the game's random draws.
namespace UnityEngine
{
    public static class Random
    {
        static readonly System.Random rng = new System.Random();

        // max left out
        public static int Range(int min, int max) => max <= min ? min : rng.Next(min, max);

        // both ends can come out
        public static float Range(float min, float max) => min + (max - min) * (float)(rng.Next(0, (1 << 24) + 1) / (double)(1 << 24));
    }
}
