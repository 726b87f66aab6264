// Stand-in of UnityEngine.Resources and TextAsset: text files under Resources/ beside the game; blank placeholders for missing art.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        readonly string m_Text;

        internal TextAsset(string name, string text)
        {
            this.name = name;
            m_Text = text;
        }

        public string text { get { return m_Text; } }
        public override string ToString() { return m_Text; }
    }

    public static class Resources
    {
        static readonly string[] textExtensions = { ".txt", ".xml", ".json", ".bytes", ".csv", ".html", ".htm", ".yaml", ".fnt" };
        static readonly Dictionary<(string, Type), Object> loaded = new Dictionary<(string, Type), Object>();

        /// <summary>A text file, else null.</summary>
        public static Object Load(string path) { return Load(path, typeof(TextAsset)); }

        /// <summary>A text file when one is there and the type allows it; else a blank placeholder named by the path (art).</summary>
        public static Object Load(string path, Type type)
        {
            if (loaded.TryGetValue((path, type), out Object found)) return found;
            Object asset = null;
            string file = Array.Find(textExtensions, e => File.Exists(FullPath(path) + e));
            if (file != null && type.IsAssignableFrom(typeof(TextAsset)))
                asset = new TextAsset(Path.GetFileName(path), File.ReadAllText(FullPath(path) + file));
            else if (type == typeof(GameObject))
                asset = new GameObject(Path.GetFileName(path), true);
            else if (type != typeof(TextAsset) && typeof(Object).IsAssignableFrom(type) && !typeof(Component).IsAssignableFrom(type))
            {
                asset = (Object)Activator.CreateInstance(type, true);
                asset.name = Path.GetFileName(path);
            }
            loaded[(path, type)] = asset;
            return asset;
        }

        static string FullPath(string path) { return Path.Combine(AppContext.BaseDirectory, "Resources", path); }

        internal static void Reset() { loaded.Clear(); }
    }
}
