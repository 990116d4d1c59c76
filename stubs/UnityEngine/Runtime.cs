// Stand-in of Unity (not Unity itself): time, input, cameras, physics queries, audio, rendering,
// assets and the small services the game's scripts call. Nothing is drawn, played or simulated:
// what the device and the physics engine would report is state that the host sets.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float timeScale { get; set; } = 1;
    }

    public static class Screen
    {
        public static int width { get; set; } = 1080;
        public static int height { get; set; } = 1920;
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public enum KeyCode { A, D, F, H, J, R, S, W, UpArrow, DownArrow, LeftArrow, RightArrow }

    public struct Touch
    {
        public TouchPhase phase { get; set; }
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
    }

    /// <summary>The device's touches and keys for the current frame, set by the host and cleared after it.</summary>
    public static class Input
    {
        static readonly List<Touch> touches = new List<Touch>();
        static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();

        public static int touchCount { get { return touches.Count; } }
        public static Touch GetTouch(int index) { return touches[index]; }
        public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }
        /// <summary>
        /// Both read the same set of keys that the host pressed this frame, so a key counts as
        /// newly down on every frame it is reported. In Unity, GetKeyDown is true only on the frame
        /// the key goes down.
        /// </summary>
        public static bool GetKey(KeyCode key) { return keys.Contains(key); }

        public static void AddTouch(Touch touch) { touches.Add(touch); }
        public static void PressKey(KeyCode key) { keys.Add(key); }

        internal static void EndFrame()
        {
            touches.Clear();
            keys.Clear();
            Physics.hits.Clear();
            EventSystems.EventSystem.current.hits.Clear();
        }
    }

    public class Camera : Behaviour
    {
        /// <summary>Half the view's height in world units (an orthographic view).</summary>
        const float size = 5;

        /// <summary>The first enabled, active camera tagged "MainCamera".</summary>
        public static Camera main
        {
            get
            {
                return Engine.objects.Where(o => o.activeInHierarchy && o.tag == "MainCamera")
                    .Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
            }
        }

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            float aspect = (float)Screen.width / Screen.height;
            // Always maps as an orthographic view of half-height 5 and passes z through as a local
            // offset, unlike Unity, which uses the camera's own projection and reads z as the
            // distance from the camera.
            var local = new Vector3((p.x / Screen.width - 0.5f) * 2 * size * aspect, (p.y / Screen.height - 0.5f) * 2 * size, p.z);
            return transform.position + transform.rotation * local;
        }

        public Ray ScreenPointToRay(Vector3 p) { return new Ray(ScreenToWorldPoint(new Vector3(p.x, p.y, 0)), transform.rotation * Vector3.forward); }
    }

    public struct Ray
    {
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
        public Vector3 origin { get; }
        public Vector3 direction { get; }
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
        public Vector3 point { get; internal set; }
    }

    /// <summary>What a ray cast this frame hits, as the host reports it; nothing is simulated.</summary>
    public static class Physics
    {
        internal static readonly List<RaycastHit> hits = new List<RaycastHit>();

        public static void AddHit(Collider collider, Vector3 point) { hits.Add(new RaycastHit { collider = collider, point = point }); }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance) { return Raycast(new Ray(origin, direction), out hitInfo, maxDistance, -1); }
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) { return Raycast(ray, out hitInfo, maxDistance, -1); }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            // The ray's origin, direction and length are ignored: the first reported hit that
            // passes the filters is returned, where Unity returns the nearest hit along the ray
            // within maxDistance.
            hitInfo = hits.FirstOrDefault(h => h.collider && h.collider.enabled && h.collider.gameObject.activeInHierarchy
                && (layerMask & (1 << h.collider.gameObject.layer)) != 0);
            return hitInfo.collider != null;
        }
    }

    public static class LayerMask
    {
        static readonly List<string> names = new List<string> { "Default" };

        public static int NameToLayer(string layerName)
        {
            // An unknown name is added as a new layer here, unlike Unity, which returns -1 for a
            // name that is not defined.
            if (!names.Contains(layerName)) names.Add(layerName);
            return names.IndexOf(layerName);
        }

        public static int GetMask(params string[] layerNames) { return layerNames.Aggregate(0, (m, n) => m | 1 << NameToLayer(n)); }
    }

    public class Collider : Component { public bool enabled { get; set; } = true; }
    public class SphereCollider : Collider { }
    public class BoxCollider : Collider { }
    public class Collider2D : Behaviour { }

    public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

    /// <summary>Holds the body's state; nothing moves it.</summary>
    public class Rigidbody : Component
    {
        public bool isKinematic { get; set; }
        public Vector3 velocity { get; set; }
        public Vector3 angularVelocity { get; set; }
        public float maxAngularVelocity { get; set; } = 7;
        /// <summary>
        /// Changes the velocity at once, as if the mass were 1 and the step 0.02 seconds, where
        /// Unity applies forces during its physics step and divides by the mass.
        /// </summary>
        public void AddForce(Vector3 force) { velocity = velocity + force * 0.02f; }
        /// <summary>
        /// The mode is ignored and maxAngularVelocity never caps the result, while Unity scales the
        /// torque differently for each ForceMode.
        /// </summary>
        public void AddRelativeTorque(Vector3 torque, ForceMode mode) { angularVelocity = angularVelocity + transform.rotation * torque * 0.02f; }
    }

    public enum HumanBodyBones { Spine = 7 }

    /// <summary>Keeps the triggers it is given; no animation plays.</summary>
    public class Animator : Behaviour
    {
        public readonly List<string> triggers = new List<string>();
        public float speed { get; set; } = 1;
        public void SetTrigger(string name) { triggers.Add(name); }
        /// <summary>
        /// Gives this object's own transform for any bone, unlike Unity, which returns the bone's
        /// transform or null.
        /// </summary>
        public Transform GetBoneTransform(HumanBodyBones bone) { return transform; }
    }

    public class AudioClip : Object { }

    /// <summary>Keeps what it was asked to play; nothing is heard.</summary>
    public class AudioSource : Behaviour
    {
        /// <summary>The clip it was last asked to play once.</summary>
        public AudioClip lastPlayed;
        public bool isPlaying { get; private set; }
        public float volume { get; set; } = 1;
        public void PlayOneShot(AudioClip clip) { lastPlayed = clip; }
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public class Sprite : Object { }
    public class Texture : Object { }
    public class Texture2D : Texture { }

    /// <summary>Art and sound are not in the project: every load gives a blank asset named after its path.</summary>
    public static class Resources
    {
        /// <summary>The game loads only sounds through this overload.</summary>
        public static Object Load(string path) { return Load<AudioClip>(path); }
        public static T Load<T>(string path) where T : Object, new() { return new T { name = path }; }
    }

    public static class Debug
    {
        /// <summary>Where the log goes; nowhere unless the host sets it.</summary>
        public static TextWriter output = TextWriter.Null;
        public static void Log(object message) { output.WriteLine(message); }
        public static void LogWarning(object message) { output.WriteLine("Warning: " + message); }
    }

    public static class Application
    {
        public static string streamingAssetsPath { get; set; } = Path.Combine(AppContext.BaseDirectory, "StreamingAssets");
        public static string persistentDataPath { get; set; } = Directory.GetCurrentDirectory();
    }

    public static class JsonUtility
    {
        static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };
        public static T FromJson<T>(string json) { return JsonSerializer.Deserialize<T>(json, options); }
    }

    public class YieldInstruction { }
    public class AsyncOperation : YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal float waitUntil;
        internal Coroutine waitFor;
        internal bool done;
    }

    /// <summary>Shaders are known by name once the host creates them.</summary>
    public class Shader : Object
    {
        static readonly Dictionary<string, Shader> known = new Dictionary<string, Shader>();
        static readonly Dictionary<string, int> ids = new Dictionary<string, int>();

        public Shader(string name) { this.name = name; known[name] = this; }
        public static Shader Find(string name) { return known.TryGetValue(name, out Shader s) ? s : null; }
        public static int PropertyToID(string name) { return ids.TryGetValue(name, out int id) ? id : ids[name] = ids.Count + 1; }
    }

    public class Material : Object
    {
        readonly Dictionary<object, object> properties = new Dictionary<object, object>();
        public Shader shader { get; }
        public Color color { get; set; } = Color.white;
        public Texture mainTexture { get; set; }
        public Vector2 mainTextureOffset { get; set; }

        public Material(Shader shader) { this.shader = shader; }
        internal Material(Material source) : this(source.shader)
        {
            name = source.name;
            color = source.color;
            mainTexture = source.mainTexture;
            mainTextureOffset = source.mainTextureOffset;
        }

        public void SetFloat(string name, float value) { properties[name] = value; }
        public void SetFloat(int nameID, float value) { properties[nameID] = value; }
        public void SetTexture(string name, Texture value) { properties[name] = value; }
    }

    public class Renderer : Component
    {
        Material instance;
        public Material sharedMaterial { get; set; }
        public bool enabled { get; set; } = true;

        /// <summary>The renderer's own copy of its shared material, made on first use.</summary>
        public Material material
        {
            // The copy drops the values set with SetFloat and SetTexture and keeps the plain name,
            // while Unity's instance keeps all properties and appends " (Instance)" to the name.
            get { return instance ?? (instance = sharedMaterial == null ? null : new Material(sharedMaterial)); }
            set { instance = value; }
        }
    }

    public class MeshRenderer : Renderer { }
    public class SkinnedMeshRenderer : Renderer { }
    public class SpriteRenderer : Renderer { }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        internal bool emissionEnabled = true;

        public struct EmissionModule
        {
            internal ParticleSystem system;
            public bool enabled { get { return system.emissionEnabled; } set { system.emissionEnabled = value; } }
        }

        public EmissionModule emission { get { return new EmissionModule { system = this }; } }
        public void Play() { isPlaying = true; }
        /// <summary>
        /// The argument is ignored and no child systems are played, as Unity would play them when
        /// it is true.
        /// </summary>
        public void Play(bool withChildren) { Play(); }
        public void Stop() { isPlaying = false; }
        public void Stop(bool withChildren) { Stop(); }
    }

    public class TextMesh : Component { public string text { get; set; } }

    [AttributeUsage(AttributeTargets.Field)]
    public class SpaceAttribute : Attribute { public SpaceAttribute(float height) { } }

    [AttributeUsage(AttributeTargets.Field)]
    public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
}

namespace UnityEngine.Audio
{
    /// <summary>Holds the namespace that SoundType.cs imports; the game uses nothing in it.</summary>
    public class AudioMixer : Object { }
}
