// Stand-in of UnityEngine.PlayerPrefs: kept in memory, written to PlayerPrefs.json in persistentDataPath by Save and on quit.
using System.Collections.Generic;
using System.IO;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        class Store
        {
            public Dictionary<string, int> Ints { get; set; } = new Dictionary<string, int>();
            public Dictionary<string, float> Floats { get; set; } = new Dictionary<string, float>();
            public Dictionary<string, string> Strings { get; set; } = new Dictionary<string, string>();
        }

        static readonly JsonSerializerOptions options = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };
        static Store store;

        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }

        static Store S
        {
            get
            {
                if (store == null)
                    store = File.Exists(FilePath) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(FilePath)) : new Store();
                return store;
            }
        }

        /// <summary>Drops what is in memory, so the next read comes from the file.</summary>
        internal static void Reload() { store = null; }

        /// <summary>
        /// Each value type has its own dictionary, so one key can hold an int, a float and a string
        /// at once; Unity keeps one value per key, and a later Set of another type replaces it.
        /// </summary>
        public static void SetInt(string key, int value) { S.Ints[key] = value; }
        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { return S.Ints.TryGetValue(key, out int v) ? v : defaultValue; }
        public static void SetFloat(string key, float value) { S.Floats[key] = value; }
        public static float GetFloat(string key, float defaultValue) { return S.Floats.TryGetValue(key, out float v) ? v : defaultValue; }
        public static void SetString(string key, string value) { S.Strings[key] = value; }
        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string defaultValue) { return S.Strings.TryGetValue(key, out string v) ? v : defaultValue; }
        public static bool HasKey(string key) { return S.Ints.ContainsKey(key) || S.Floats.ContainsKey(key) || S.Strings.ContainsKey(key); }

        public static void Save() { File.WriteAllText(FilePath, JsonSerializer.Serialize(S, options)); }
    }
}
