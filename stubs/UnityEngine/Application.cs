// Stand-in of UnityEngine.Application, Screen, SystemInfo and SleepTimeout: an Android device that is online.
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine
{
    public enum RuntimePlatform { IPhonePlayer = 8, Android = 11 }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        static readonly List<string> levels = new List<string>();
        static string dataFolder;

        /// <summary>The game ships for Android, and its purchase paths branch on the platform.</summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
        /// <summary>
        /// Always a local network here, whereas Unity reports the device's actual connection.
        /// </summary>
        public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }
        public static int targetFrameRate { get; set; }
        public static int loadedLevel { get; private set; }
        public static string loadedLevelName { get; private set; }
        public static string dataPath { get { return AppContext.BaseDirectory; } }

        /// <summary>The save folder: the setting GAME_DATA_PATH, else ./data under the working directory.</summary>
        public static string persistentDataPath
        {
            get
            {
                if (dataFolder == null)
                {
                    dataFolder = Environment.GetEnvironmentVariable("GAME_DATA_PATH");
                    if (string.IsNullOrEmpty(dataFolder)) dataFolder = Path.Combine(Directory.GetCurrentDirectory(), "data");
                    Directory.CreateDirectory(dataFolder);
                }
                return dataFolder;
            }
        }

        /// <summary>Names the level the player starts in (index 0).</summary>
        public static void SetFirstLevel(string name)
        {
            levels.Clear();
            levels.Add(name);
            loadedLevel = 0;
            loadedLevelName = name;
        }

        public static void LoadLevel(string name) { Load(name); }

        public static AsyncOperation LoadLevelAsync(string name)
        {
            var op = new AsyncOperation(() => Load(name));
            Engine.QueueLoad(op);
            return op;
        }

        static void Load(string name)
        {
            Engine.UnloadScene();
            // Any name loads; an unknown one is appended as a new index, whereas Unity refuses a
            // level that is not in the build settings.
            if (!levels.Contains(name)) levels.Add(name);
            loadedLevel = levels.IndexOf(name);
            loadedLevelName = name;
            Debug.Log("Loaded level " + name);
            Engine.SendToAll("OnLevelWasLoaded", loadedLevel);
        }

        public static void Quit()
        {
            Engine.SendToAll("OnApplicationQuit", null);
            PlayerPrefs.Save();
            Engine.QuitRequested = true;
        }

        internal static void Reset()
        {
            dataFolder = null;
            targetFrameRate = 0;
            SetFirstLevel("");
        }
    }

    public static class Screen
    {
        /// <summary>
        /// The screen is a fixed 1280 by 720, whereas Unity reports the real display or window
        /// size.
        /// </summary>
        public static int width { get { return 1280; } }
        public static int height { get { return 720; } }
        public static int sleepTimeout { get; set; }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class SystemInfo
    {
        static string id;

        /// <summary>The setting GAME_DEVICE_ID, else a stable hash of this machine's name.</summary>
        public static string deviceUniqueIdentifier
        {
            get
            {
                if (id == null)
                {
                    id = Environment.GetEnvironmentVariable("GAME_DEVICE_ID");
                    if (string.IsNullOrEmpty(id))
                        id = Convert.ToHexString(SHA1.HashData(Encoding.UTF8.GetBytes(Environment.MachineName))).ToLowerInvariant();
                }
                return id;
            }
        }
    }
}
