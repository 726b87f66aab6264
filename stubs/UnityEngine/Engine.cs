// Stand-in of the Unity player loop: the scene's objects, the MonoBehaviour messages, coroutines, Invoke, Destroy and
// level loads, run one frame at a time by Engine.Frame(deltaTime). The start program and the tests drive it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal class Invocation { public string method; public float due, repeat; }

        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<(Object obj, float due)> pendingDestroy = new List<(Object, float)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static readonly List<AsyncOperation> loads = new List<AsyncOperation>();

        /// <summary>Frames run since the last Reset.</summary>
        public static int FrameCount { get; private set; }

        internal static bool InFrame { get; private set; }

        /// <summary>Set by Application.Quit.</summary>
        public static bool QuitRequested { get; internal set; }

        internal static IEnumerable<GameObject> SceneObjects() { return objects.Where(g => !g.isDestroyed).ToArray(); }

        internal static void Register(GameObject go) { objects.Add(go); }

        /// <summary>Takes a hierarchy built inactive out of the scene as an active prefab asset, as the scene's prefab fields hold them.</summary>
        public static GameObject Prefab(GameObject root)
        {
            foreach (Transform t in root.GetComponentsInChildren<Transform>(true))
            {
                t.gameObject.isAsset = true;
                objects.Remove(t.gameObject);
            }
            root.SetActive(true);
            return root;
        }

        /// <summary>Runs one frame: Start, FixedUpdate, Update, coroutines, Invoke, LateUpdate, end of frame, Destroy, level loads.</summary>
        public static void Frame(float deltaTime)
        {
            Time.Advance(deltaTime);
            InFrame = true;
            foreach (MonoBehaviour mb in Running()) if (!mb.started) StartBehaviour(mb);
            // FixedUpdate runs exactly once per frame here, whatever deltaTime is; Unity runs it
            // on its fixed timestep, so a frame may call it zero, one or several times.
            foreach (MonoBehaviour mb in Running()) if (mb.started && mb.enabled) Call(mb, "FixedUpdate");
            foreach (MonoBehaviour mb in Running()) if (mb.started && mb.enabled) Call(mb, "Update");
            foreach (MonoBehaviour mb in Running()) StepCoroutines(mb, false);
            foreach (MonoBehaviour mb in Behaviours().ToArray()) RunInvokes(mb);
            foreach (MonoBehaviour mb in Running()) if (mb.started && mb.enabled) Call(mb, "LateUpdate");
            foreach (MonoBehaviour mb in Running()) StepCoroutines(mb, true);
            foreach (var d in pendingDestroy.ToArray())
                if (d.due <= Time.time) { pendingDestroy.Remove(d); DestroyNow(d.obj); }
            foreach (AsyncOperation op in loads.ToArray()) op.Step();
            loads.RemoveAll(op => op.isDone);
            objects.RemoveAll(g => g.isDestroyed);
            Input.EndFrame();
            InFrame = false;
            FrameCount++;
        }

        /// <summary>Empties the scene and the clocks, as a fresh start of the player.</summary>
        public static void Reset()
        {
            foreach (GameObject go in objects.ToArray()) if (go.transform.parent == null) DestroyNow(go);
            objects.Clear();
            pendingDestroy.Clear();
            loads.Clear();
            FrameCount = 0;
            QuitRequested = false;
            Time.Reset();
            Application.Reset();
            Resources.Reset();
            PlayerPrefs.Reload();
            Input.EndFrame();
        }

        static IEnumerable<MonoBehaviour> Behaviours()
        {
            return objects.Where(g => !g.isDestroyed).SelectMany(g => g.components).OfType<MonoBehaviour>().Where(m => !m.isDestroyed);
        }

        static MonoBehaviour[] Running()
        {
            return Behaviours().Where(m => m.enabled && m.gameObject.activeInHierarchy).ToArray();
        }

        static void StartBehaviour(MonoBehaviour mb)
        {
            mb.started = true;
            if (Invoke(mb, "Start", null) is IEnumerator routine) StartCoroutine(mb, routine, null);
        }

        // ---- messages ----

        static MethodInfo Find(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out MethodInfo found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(m => m.Name == name && m.GetParameters().Length <= 1)
                    .OrderBy(m => m.GetParameters().Length).FirstOrDefault();
            methods[(type, name)] = found;
            return found;
        }

        /// <summary>Calls the method of that name, any access level, with the value when it takes one; returns its result.</summary>
        internal static object Invoke(Component target, string name, object value)
        {
            MethodInfo m = Find(target.GetType(), name);
            if (m == null) return null;
            if (value != null && m.GetParameters().Length == 0) m = OneParam(target.GetType(), name) ?? m;
            object[] args = m.GetParameters().Length == 1 ? new[] { value } : null;
            try { return m.Invoke(target, args); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); return null; }
        }

        static MethodInfo OneParam(Type type, string name)
        {
            for (Type t = type; t != null; t = t.BaseType)
            {
                MethodInfo m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == 1);
                if (m != null) return m;
            }
            return null;
        }

        internal static void Call(Component target, string name) { Invoke(target, name, null); }

        /// <summary>A message as SendMessage delivers it, disabled components too: a coroutine method runs as a coroutine. False when nothing receives it.</summary>
        internal static bool Send(Component target, string name, object value)
        {
            if (Find(target.GetType(), name) == null) return false;
            if (Invoke(target, name, value) is IEnumerator routine && target is MonoBehaviour mb) StartCoroutine(mb, routine, null);
            return true;
        }

        // ---- life cycle ----

        internal static void ComponentAdded(Component c)
        {
            if (c.gameObject.activeInHierarchy) Enable(c);
        }

        static void Enable(Component c)
        {
            if (c is MonoBehaviour mb && !mb.awoken)
            {
                mb.awoken = true;
                Call(mb, "Awake");
            }
            if (c is Behaviour b && b.enabled && !c.isDestroyed) Call(c, "OnEnable");
        }

        static int cloning;

        internal static void ActivationChanged(GameObject go, bool nowActive)
        {
            if (cloning > 0 || go.isAsset) return;
            foreach (Component c in go.components.ToArray())
            {
                if (c.isDestroyed) continue;
                if (nowActive) Enable(c);
                else
                {
                    if (c is Behaviour b && b.enabled) Call(c, "OnDisable");
                    if (c is MonoBehaviour mb) mb.coroutines.Clear();
                }
            }
            foreach (Transform child in go.transform.children.ToArray())
                if (child.gameObject.activeSelf) ActivationChanged(child.gameObject, nowActive);
        }

        internal static void Destroy(Object obj, float t)
        {
            if (obj != null) pendingDestroy.Add((obj, Time.time + t));
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj == null) return;
            if (obj is GameObject go)
            {
                foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
                bool active = go.activeInHierarchy;
                foreach (Component c in go.components.ToArray()) DestroyComponent(c, active);
                go.isDestroyed = true;
                if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
            }
            else if (obj is Component c)
            {
                if (c is Transform) { DestroyNow(c.gameObject); return; }
                DestroyComponent(c, c.gameObject.activeInHierarchy);
                c.gameObject.components.Remove(c);
            }
            else obj.isDestroyed = true;
        }

        static void DestroyComponent(Component c, bool active)
        {
            if (c.isDestroyed) return;
            if (active && c is Behaviour b && b.enabled) Call(c, "OnDisable");
            if (c is MonoBehaviour mb)
            {
                if (mb.awoken) Call(mb, "OnDestroy");
                mb.coroutines.Clear();
                mb.invokes.Clear();
            }
            c.isDestroyed = true;
        }

        // ---- coroutines ----

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var co = new Coroutine(owner, routine, methodName);
            owner.coroutines.Add(co);
            co.MoveNext();
            return co;
        }

        internal static void StopCoroutines(MonoBehaviour owner, Predicate<Coroutine> which)
        {
            foreach (Coroutine co in owner.coroutines.Where(c => which(c)).ToArray())
            {
                co.done = true;
                owner.coroutines.Remove(co);
            }
        }

        static void StepCoroutines(MonoBehaviour mb, bool endOfFrame)
        {
            foreach (Coroutine co in mb.coroutines.ToArray())
            {
                if (co.done) continue;
                if (co.Ready(endOfFrame) && mb.coroutines.Contains(co)) co.MoveNext();
            }
            mb.coroutines.RemoveAll(c => c.done);
        }

        static void RunInvokes(MonoBehaviour mb)
        {
            foreach (Invocation inv in mb.invokes.ToArray())
            {
                if (inv.due > Time.time || !mb.invokes.Contains(inv)) continue;
                if (inv.repeat >= 0f) inv.due += Math.Max(inv.repeat, 0.0001f); else mb.invokes.Remove(inv);
                Invoke(mb, inv.method, null);
            }
        }

        // ---- Instantiate ----

        internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<Object, Object>();
            cloning++;
            GameObject copy = CloneTree(source, map);
            cloning--;
            foreach (var pair in map) if (pair.Key is Component) CopyFields(pair.Key, pair.Value, map);
            copy.transform.localPosition = position ?? source.transform.localPosition;
            copy.transform.localRotation = rotation ?? source.transform.localRotation;
            copy.name = source.name + "(Clone)";
            if (copy.activeInHierarchy) ActivationChanged(copy, true);
            return map[original];
        }

        static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name) { layer = source.layer, tag = source.tag };
            map[source] = copy;
            map[source.transform] = copy.transform;
            if (!source.activeSelf) copy.SetActive(false);
            foreach (Component c in source.components)
            {
                if (c is Transform || c.isDestroyed) continue;
                var cc = (Component)Activator.CreateInstance(c.GetType(), true);
                cc.Attach(copy);
                copy.components.Add(cc);
                map[c] = cc;
            }
            foreach (Transform child in source.transform.children)
            {
                GameObject cc = CloneTree(child.gameObject, map);
                cc.transform.SetParent(copy.transform, false);
            }
            return copy;
        }

        static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsNotSerialized || f.IsInitOnly || !(f.IsPublic || f.IsDefined(typeof(SerializeField)))) continue;
                    if (!Serializable(f.FieldType)) continue;
                    f.SetValue(to, Remap(f.GetValue(from), map));
                }
        }

        static bool Serializable(Type t)
        {
            // Any struct counts as serializable here, while Unity copies a custom struct field
            // only when its type is marked [Serializable].
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || t.IsValueType || typeof(Object).IsAssignableFrom(t)) return true;
            if (t.IsArray) return Serializable(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Serializable(t.GetGenericArguments()[0]);
            // Any class marked [Serializable] passes, Dictionary included; Unity does not
            // serialize dictionaries, so its clone keeps the field initializer's value instead of
            // the original's.
            return t.IsSerializable && !typeof(Delegate).IsAssignableFrom(t);
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o) return o != null && map.TryGetValue(o, out Object m) ? m : value;
            if (value is Array a)
            {
                var copy = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) copy.SetValue(Remap(a.GetValue(i), map), i);
                return copy;
            }
            if (value is IList list && value.GetType().IsGenericType)
            {
                var copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list) copy.Add(Remap(item, map));
                return copy;
            }
            // A [Serializable] class instance, a Dictionary too, is returned as the same
            // reference, so the original and the clone share it; Unity's Instantiate gives the
            // clone its own copy of such a value.
            return value;
        }

        // ---- levels ----

        internal static void QueueLoad(AsyncOperation op) { loads.Add(op); }

        /// <summary>Destroys every root object that DontDestroyOnLoad did not keep.</summary>
        internal static void UnloadScene()
        {
            foreach (GameObject go in objects.ToArray())
                if (!go.isDestroyed && go.transform.parent == null && !go.keepOnLoad) DestroyNow(go);
            objects.RemoveAll(g => g.isDestroyed);
        }

        internal static void SendToAll(string message, object value)
        {
            foreach (MonoBehaviour mb in Behaviours().ToArray()) if (Find(mb.GetType(), message) != null) Invoke(mb, message, value);
        }
    }
}
