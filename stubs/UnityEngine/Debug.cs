// Stand-in of UnityEngine.Debug: writes the game's log to the console.
using System;

namespace UnityEngine
{
    public static class Debug
    {
        /// <summary>Where the log goes; the console unless a caller sets another writer.</summary>
        public static Action<string> Writer = Console.WriteLine;

        public static void Log(object message) { Writer(message == null ? "Null" : message.ToString()); }
        public static void LogWarning(object message) { Writer("Warning: " + message); }
        public static void LogError(object message) { Writer("Error: " + message); }
        public static void LogException(Exception exception) { Writer("Exception: " + exception); }
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
        public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration) { }
    }
}
