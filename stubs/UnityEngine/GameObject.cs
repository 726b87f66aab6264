// Stand-in of UnityEngine.GameObject: components, activation, tags, messages and Find.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public sealed class GameObject : Object
    {
        [NonSerialized] internal readonly List<Component> components = new List<Component>();
        [NonSerialized] internal bool keepOnLoad;
        [NonSerialized] internal bool isAsset;
        [SerializeField] bool m_Active = true;
        [SerializeField] string m_Tag = "Untagged";
        public int layer;
        readonly Transform m_Transform;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name) : this(name, false) { }

        public GameObject(string name, params Type[] components) : this(name, false)
        {
            foreach (Type t in components) AddComponent(t);
        }

        internal GameObject(string name, bool asset)
        {
            this.name = name;
            isAsset = asset;
            m_Transform = new Transform();
            m_Transform.Attach(this);
            components.Add(m_Transform);
            if (!asset) Engine.Register(this);
        }

        public Transform transform { get { return m_Transform; } }
        public GameObject gameObject { get { return this; } }
        /// <summary>
        /// Any string is taken as a tag here; Unity throws when the tag is not defined in the Tag
        /// Manager.
        /// </summary>
        public string tag { get { return m_Tag; } set { m_Tag = value; } }
        public bool activeSelf { get { return m_Active; } }

        public bool activeInHierarchy
        {
            get { return m_Active && !isDestroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (value == m_Active) return;
            bool was = activeInHierarchy;
            m_Active = value;
            if (was != activeInHierarchy) Engine.ActivationChanged(this, !was);
        }

        public bool CompareTag(string tag) { return m_Tag == tag; }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            c.Attach(this);
            components.Add(c);
            if (!isAsset) Engine.ComponentAdded(c);
            return c;
        }

        /// <summary>Adds the component whose class has that name; null when there is none.</summary>
        public Component AddComponent(string className)
        {
            Type type = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetTypes().FirstOrDefault(t => t.Name == className && typeof(Component).IsAssignableFrom(t)))
                .FirstOrDefault(t => t != null);
            return type == null ? null : AddComponent(type);
        }

        public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

        internal IEnumerable<Component> Live() { return components.Where(c => !c.isDestroyed); }

        public T GetComponent<T>() { return Live().OfType<T>().FirstOrDefault(); }

        public Component GetComponent(Type type) { return Live().FirstOrDefault(type.IsInstanceOfType); }

        public Component GetComponent(string type) { return Live().FirstOrDefault(c => c.GetType().Name == type); }

        public T[] GetComponents<T>() { return Live().OfType<T>().ToArray(); }

        public T GetComponentInChildren<T>() { return GetComponentsInChildren<T>(false).FirstOrDefault(); }

        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            var found = new List<T>();
            Collect(this, includeInactive, found);
            return found.ToArray();
        }

        static void Collect<T>(GameObject go, bool includeInactive, List<T> found)
        {
            if (!includeInactive && !go.activeInHierarchy) return;
            found.AddRange(go.Live().OfType<T>());
            foreach (Transform child in go.transform.children.ToArray()) Collect(child.gameObject, includeInactive, found);
        }

        public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }

        public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }

        /// <summary>As Unity's: an inactive object receives no message.</summary>
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            if (!activeInHierarchy) return;
            bool received = false;
            foreach (Component c in Live().ToArray())
                received |= Engine.Send(c, methodName, value);
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        public void BroadcastMessage(string methodName) { BroadcastMessage(methodName, null, SendMessageOptions.RequireReceiver); }

        public void BroadcastMessage(string methodName, object value) { BroadcastMessage(methodName, value, SendMessageOptions.RequireReceiver); }

        public void BroadcastMessage(string methodName, object value, SendMessageOptions options)
        {
            bool received = false;
            foreach (Component c in GetComponentsInChildren<Component>())
                received |= Engine.Send(c, methodName, value);
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("BroadcastMessage " + methodName + " has no receiver!");
        }

        public static GameObject Find(string name)
        {
            if (name.Contains("/"))
            {
                string[] parts = name.Trim('/').Split(new[] { '/' }, 2);
                foreach (GameObject root in Engine.SceneObjects().Where(g => g.transform.parent == null && g.name == parts[0] && g.activeInHierarchy))
                {
                    Transform t = root.transform.Find(parts[1]);
                    if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
                }
                return null;
            }
            return Engine.SceneObjects().FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        }

        public static GameObject FindWithTag(string tag) { return FindGameObjectsWithTag(tag).FirstOrDefault(); }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            // A tag that is not defined gives an empty array in this stub, unlike Unity, which
            // throws.
            return Engine.SceneObjects().Where(g => g.tag == tag && g.activeInHierarchy).ToArray();
        }
    }
}
