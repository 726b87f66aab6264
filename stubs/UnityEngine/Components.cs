// Stand-in of Unity's built-in components: no rendering, sound, animation or physics; each holds its values and state.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Renderer : Component
    {
        [SerializeField] bool m_Enabled = true;
        [SerializeField] Material m_Material;
        public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }
        public Material material { get { return m_Material ?? (m_Material = new Material()); } set { m_Material = value; } }
    }

    public class MeshRenderer : Renderer { }
    public class SkinnedMeshRenderer : Renderer { }

    public class Mesh : Object { }

    public class MeshFilter : Component
    {
        [SerializeField] Mesh m_Mesh;
        public Mesh mesh { get { return m_Mesh ?? (m_Mesh = new Mesh()); } set { m_Mesh = value; } }
    }

    public class Material : Object
    {
        [NonSerialized] readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        public void SetFloat(string name, float value) { floats[name] = value; }
    }

    public class Collider : Component
    {
        [SerializeField] bool m_Enabled = true;
        public bool isTrigger;
        public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;
    }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;
    }

    /// <summary>Moves its transform by what Move asks; with no physics there is no ground, so isGrounded says whether the last move went down or stayed level.</summary>
    public class CharacterController : Collider
    {
        [SerializeField] bool m_Grounded = true;
        public bool isGrounded { get { return m_Grounded; } }

        public void Move(Vector3 motion)
        {
            transform.position += motion;
            m_Grounded = motion.y <= 0f;
        }
    }

    public class Rigidbody : Component
    {
        /// <summary>
        /// Stored only: nothing moves the body by its velocity or by gravity, unlike Unity's
        /// physics step.
        /// </summary>
        public Vector3 velocity;
        public Vector3 position { get { return transform.position; } set { transform.position = value; } }
        public Quaternion rotation { get { return transform.rotation; } set { transform.rotation = value; } }
        public void Sleep() { velocity = Vector3.zero; }
        /// <summary>
        /// Sets the position at once, whereas Unity applies it in the next physics step.
        /// </summary>
        public void MovePosition(Vector3 position) { transform.position = position; }
        public void MoveRotation(Quaternion rot) { transform.rotation = rot; }
    }

    public class Collision { }

    public struct RaycastHit
    {
        public Vector3 point;
        public Transform transform;
    }

    /// <summary>No physics world: a ray hits nothing.</summary>
    public static class Physics
    {
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = default(RaycastHit);
            return false;
        }
    }

    /// <summary>No state machine runs, so the animator is in no named state.</summary>
    public struct AnimatorStateInfo
    {
        public bool IsName(string name) { return false; }
    }

    /// <summary>Holds its parameters; no state machine runs.</summary>
    public class Animator : Behaviour
    {
        [NonSerialized] readonly Dictionary<int, bool> bools = new Dictionary<int, bool>();
        [NonSerialized] readonly Dictionary<int, float> weights = new Dictionary<int, float>();
        public float speed = 1f;

        public static int StringToHash(string name)
        {
            unchecked
            {
                int h = (int)2166136261;
                foreach (char c in name) h = (h ^ c) * 16777619;
                return h;
            }
        }

        public void SetBool(string name, bool value) { SetBool(StringToHash(name), value); }
        public void SetBool(int id, bool value) { bools[id] = value; }
        public void SetLayerWeight(int layerIndex, float weight) { weights[layerIndex] = weight; }
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo(); }
    }

    public enum WrapMode { Once = 1, Loop = 2 }

    public class Animation : Behaviour
    {
        public WrapMode wrapMode;
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
        /// <summary>
        /// The clip name is ignored and any name counts as playing, whereas Unity plays the named
        /// clip and returns false for one it lacks.
        /// </summary>
        public void Play(string animation) { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public class AudioClip : Object
    {
        /// <summary>
        /// Always zero here, whereas Unity gives the clip's duration in seconds.
        /// </summary>
        public float length { get { return 0f; } }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool loop, mute, playOnAwake = true;
        public bool isPlaying { get; private set; }
        /// <summary>
        /// Playing stays true until Stop, because no clip ever runs out; in Unity a clip that does
        /// not loop stops by itself.
        /// </summary>
        public void Play() { isPlaying = clip != null; }
        public void Stop() { isPlaying = false; }
        public void PlayOneShot(AudioClip clip, float volumeScale) { }
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume) { }
    }

    public class ParticleSystem : Component
    {
        public bool enableEmission = true;
    }

    public class TextMesh : Component
    {
        public string text;
    }

    public enum CameraClearFlags { Skybox = 1, SolidColor = 2 }

    /// <summary>A perspective camera: its screen-to-world mapping is real, for a 60 degree view on the Screen's size.</summary>
    public class Camera : Behaviour
    {
        public int cullingMask = -1;
        public float farClipPlane = 1000f;
        public float fieldOfView = 60f;
        public CameraClearFlags clearFlags = CameraClearFlags.Skybox;
        /// <summary>
        /// Identity here and after ResetProjectionMatrix, whereas Unity holds a perspective matrix
        /// built from the field of view and clip planes.
        /// </summary>
        public Matrix4x4 projectionMatrix = Matrix4x4.identity;

        public static Camera main
        {
            get { return (Camera)FindObjectsOfType(typeof(Camera)).FirstOrDefault(c => ((Camera)c).CompareTag("MainCamera")); }
        }

        public void ResetProjectionMatrix() { projectionMatrix = Matrix4x4.identity; }

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            float unit = 2f * p.z * Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad) / Screen.height;
            return transform.TransformPoint(new Vector3((p.x - Screen.width * 0.5f) * unit, (p.y - Screen.height * 0.5f) * unit, p.z));
        }

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 local = transform.InverseTransformPoint(p);
            float unit = 2f * local.z * Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad) / Screen.height;
            if (unit == 0f) return new Vector3(Screen.width * 0.5f, Screen.height * 0.5f, 0f);
            return new Vector3(local.x / unit + Screen.width * 0.5f, local.y / unit + Screen.height * 0.5f, local.z);
        }
    }

    public enum FogMode { Exponential = 2, ExponentialSquared = 3 }

    public static class RenderSettings
    {
        public static Material skybox;
        public static bool fog;
        public static FogMode fogMode;
        public static float fogStartDistance, fogEndDistance;
    }

    public static class Gizmos
    {
        public static Color color;
        public static void DrawSphere(Vector3 center, float radius) { }
    }

    public enum TextureFormat { RGB24 = 3 }

    public class Texture2D : Object
    {
        public Texture2D(int width, int height, TextureFormat format, bool mipmap) { }

        /// <summary>
        /// Copies nothing, whereas Unity reads screen pixels into the texture.
        /// </summary>
        public void ReadPixels(Rect source, int destX, int destY) { }
        public void Apply() { }

        /// <summary>No renderer: nothing is drawn, so the picture is empty.</summary>
        public byte[] EncodeToPNG() { return new byte[0]; }
    }

    public class GUIStyleState
    {
        public Texture2D background;
        public Color textColor;
    }

    public class GUIStyle
    {
        public GUIStyleState normal = new GUIStyleState();
        public int fontSize;
    }

    /// <summary>The engine side of a Java object: calls reach the .NET class of the same full name (the device's Java side stand-in).</summary>
    public class AndroidJavaObject
    {
        internal readonly object target;
        internal readonly Type type;

        internal AndroidJavaObject(object target, Type type)
        {
            this.target = target;
            this.type = type;
        }

        public void Call(string methodName, params object[] args)
        {
            // By name and argument count; a null argument fits a reference parameter.
            MethodInfo m = type.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static).FirstOrDefault(x =>
                x.Name == methodName && x.GetParameters().Length == args.Length && x.GetParameters().Select((p, i) =>
                    args[i] == null ? !p.ParameterType.IsValueType : p.ParameterType.IsInstanceOfType(args[i])).All(fits => fits));
            if (m == null) throw new MissingMethodException(type.FullName, methodName);
            m.Invoke(target, args);
        }

        public T GetStatic<T>(string fieldName)
        {
            const BindingFlags flags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static;
            object value = (object)type.GetField(fieldName, flags)?.GetValue(null) ?? type.GetProperty(fieldName, flags)?.GetValue(null);
            if (typeof(T) == typeof(AndroidJavaObject)) return (T)(object)new AndroidJavaObject(value, value.GetType());
            return (T)value;
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(null, FindClass(className)) { }

        static Type FindClass(string className)
        {
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type t = a.GetType(className) ?? a.GetReferencedAssemblies().Select(n => Assembly.Load(n).GetType(className)).FirstOrDefault(x => x != null);
                if (t != null) return t;
            }
            throw new TypeLoadException("Java class " + className + " not found");
        }
    }
}
