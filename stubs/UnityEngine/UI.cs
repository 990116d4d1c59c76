// Stand-in of Unity (not Unity itself): the UI components, events, scene management, event
// system and web request that the game's scripts call. Nothing is drawn; a click is the host
// invoking a button's onClick.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text { get; set; } = "";
        public Color color { get; set; } = Color.white;
    }

    public class Image : Behaviour
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
        float fill = 1;
        /// <summary>As in Unity, kept between 0 and 1.</summary>
        public float fillAmount { get { return fill; } set { fill = Mathf.Clamp(value, 0, 1); } }
        public bool raycastTarget { get; set; } = true;
    }

    public class Button : Behaviour
    {
        public class ButtonClickedEvent : Events.UnityEvent { }
        public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

    public class UnityEvent
    {
        readonly List<UnityAction> persistent = new List<UnityAction>();
        readonly List<UnityAction> runtime = new List<UnityAction>();

        /// <summary>The scene's own wiring (what the inspector sets); RemoveAllListeners leaves it in place.</summary>
        public void AddPersistentListener(UnityAction call) { persistent.Add(call); }

        public void AddListener(UnityAction call) { runtime.Add(call); }
        public void RemoveListener(UnityAction call) { runtime.Remove(call); }
        public void RemoveAllListeners() { runtime.Clear(); }

        /// <summary>Calls the persistent listeners, then the runtime ones, as they stood when the call began.</summary>
        public void Invoke()
        {
            foreach (UnityAction call in persistent.Concat(runtime).ToList()) call();
        }

        internal UnityEvent CopyPersistent(Func<object, object> remap)
        {
            var copy = (UnityEvent)Activator.CreateInstance(GetType());
            foreach (UnityAction call in persistent)
                copy.persistent.Add(call.Target is Object
                    ? (UnityAction)Delegate.CreateDelegate(typeof(UnityAction), remap(call.Target), call.Method)
                    : call);
            return copy;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        internal Scene(string name) { this.name = name; }
        public string name { get; }
    }

    public static class SceneManager
    {
        internal static Scene active;
        public static event Events.UnityAction<Scene, LoadSceneMode> sceneLoaded;

        /// <summary>For the host: the code that builds the named scene's objects.</summary>
        public static void Register(string name, Action build) { Engine.scenes[name] = build; }

        public static Scene GetActiveScene() { return active; }
        public static void LoadScene(string sceneName) { Engine.LoadScene(sceneName); }
        public static bool SetActiveScene(Scene scene) { active = scene; return true; }
        internal static void RaiseLoaded() { sceneLoaded?.Invoke(active, LoadSceneMode.Single); }
    }
}

namespace UnityEngine.EventSystems
{
    public struct RaycastResult { public GameObject gameObject; }

    public class PointerEventData
    {
        public PointerEventData(EventSystem eventSystem) { }
        public Vector2 position { get; set; }
    }

    /// <summary>Which UI elements lie under the pointer this frame, as the host reports them.</summary>
    public class EventSystem
    {
        internal readonly List<GameObject> hits = new List<GameObject>();
        public static EventSystem current { get; set; } = new EventSystem();

        public void AddHit(GameObject uiElement) { hits.Add(uiElement); }

        public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults)
        {
            raycastResults.AddRange(hits.Where(h => h.activeInHierarchy).Select(h => new RaycastResult { gameObject = h }));
        }
    }
}

namespace UnityEngine.Networking
{
    public class DownloadHandler { public string text { get; internal set; } }

    /// <summary>Reads the address at once when sent: a file, or the body of an HTTP GET.</summary>
    public class UnityWebRequest : IDisposable
    {
        readonly string url;
        UnityWebRequest(string url) { this.url = url; }

        public DownloadHandler downloadHandler { get; } = new DownloadHandler();
        public static UnityWebRequest Get(string uri) { return new UnityWebRequest(uri); }

        public AsyncOperation Send()
        {
            var uri = new Uri(url);
            using (var client = new HttpClient())
                downloadHandler.text = uri.IsFile ? File.ReadAllText(uri.LocalPath) : client.GetStringAsync(uri).Result;
            return new AsyncOperation();
        }

        public void Dispose() { }
    }
}
