// Stand-in of Unity (not Unity itself): the player loop that the host drives. It steps frames
// (Start, Update, coroutines, LateUpdate), loads registered scenes, copies objects, destroys
// them and delivers collider meetings that the host reports.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly Dictionary<(Type, string, bool), MethodInfo> methods = new Dictionary<(Type, string, bool), MethodInfo>();
        internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static bool building, inFrame;
        /// <summary>A type's own members, private ones too: Find and CopyFields walk the base types themselves.</summary>
        const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        static string pendingScene;

        /// <summary>Exceptions thrown by the game's scripts; they are logged and play goes on, as in Unity.</summary>
        public static readonly List<Exception> exceptions = new List<Exception>();

        /// <summary>Marks a root object as an asset (a prefab): it takes no part in play until copied.</summary>
        public static GameObject MakeAsset(GameObject go)
        {
            go.isAsset = true;
            Refresh(go);
            return go;
        }

        /// <summary>Ends a run: every object is destroyed, time and time scale start again.</summary>
        public static void Reset()
        {
            foreach (var go in objects.Where(o => o.transform.parent == null).ToList()) Destroy(go);
            coroutines.Clear();
            pendingScene = null;
            Time.time = 0;
            Time.timeScale = 1;
            exceptions.Clear();
        }

        /// <summary>Runs one frame of the given length in unscaled seconds.</summary>
        public static void Step(float seconds)
        {
            inFrame = true;
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            for (int pass = 0; pass < 10; pass++)
            {
                var toStart = Behaviours().Where(b => !b.started).ToList();
                if (toStart.Count == 0) break;
                foreach (var b in toStart)
                    if (Live(b) && !b.started) { b.started = true; Call(b, "Start", null, false); }
            }
            foreach (var b in Behaviours().ToList())
                if (Live(b) && b.started) Call(b, "Update", null, false);
            // Coroutines started during this frame's Update are already in this list. A routine
            // that yielded null therefore resumes again in the same frame. Unity resumes it only
            // after the next frame's Update.
            foreach (var c in coroutines.ToList()) Resume(c);
            foreach (var b in Behaviours().ToList())
                if (Live(b) && b.started) Call(b, "LateUpdate", null, false);
            inFrame = false;
            Input.EndFrame();
            if (pendingScene != null)
            {
                string s = pendingScene;
                pendingScene = null;
                LoadScene(s);
            }
        }

        /// <summary>Runs frames of the given length until that much scaled or unscaled time has gone.</summary>
        public static void Run(float seconds, float frame)
        {
            for (float t = 0; t < seconds - 1e-4f; t += frame) Step(frame);
        }

        /// <summary>Sends a message (such as OnApplicationPause or OnApplicationQuit) to every live script.</summary>
        public static void Broadcast(string message, object value)
        {
            Send(Behaviours(), message, value);
        }

        /// <summary>
        /// The colliders of a and b meet: when both are enabled, each side gets OnTriggerEnter and
        /// OnTriggerStay (3D) or OnTriggerEnter2D (2D) with the other's collider.
        /// </summary>
        public static void Meet(GameObject a, GameObject b)
        {
            // Unlike Unity, trigger messages here need no Rigidbody and no collider marked
            // isTrigger. OnTriggerEnter and OnTriggerStay arrive together in one call. Only
            // enabled scripts get them, where Unity also sends trigger messages to disabled
            // scripts.
            Collider ca = a.GetComponent<Collider>(), cb = b.GetComponent<Collider>();
            if (ca != null && cb != null && ca.enabled && cb.enabled)
                foreach (string message in new[] { "OnTriggerEnter", "OnTriggerStay" })
                {
                    Deliver(a, message, cb);
                    Deliver(b, message, ca);
                }
            Collider2D da = a.GetComponent<Collider2D>(), db = b.GetComponent<Collider2D>();
            if (da != null && db != null && da.enabled && db.enabled)
            {
                Deliver(a, "OnTriggerEnter2D", db);
                Deliver(b, "OnTriggerEnter2D", da);
            }
        }

        static void Deliver(GameObject to, string message, Component other)
        {
            Send(to.components.OfType<MonoBehaviour>(), message, other);
        }

        /// <summary>Calls the message on each live script that has it.</summary>
        static void Send(IEnumerable<MonoBehaviour> scripts, string message, object value)
        {
            foreach (var b in scripts.ToList())
                if (Live(b) && Find(b.GetType(), message, value != null) != null) Call(b, message, value, false);
        }

        static IEnumerable<MonoBehaviour> Behaviours()
        {
            return objects.ToList().SelectMany(o => o.components.OfType<MonoBehaviour>().ToList());
        }

        static bool Live(MonoBehaviour b) { return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy; }

        /// <summary>Brings each script of go and its children up to date with its active state.</summary>
        internal static void Refresh(GameObject go)
        {
            if (building || go == null) return;
            foreach (var c in go.components.ToList())
            {
                if (!(c is MonoBehaviour b) || b.destroyed) continue;
                if (go.activeInHierarchy && !b.awoken) { b.awoken = true; Call(b, "Awake", null, false); }
                bool live = Live(b);
                if (live && !b.onEnableCalled) { b.onEnableCalled = true; Call(b, "OnEnable", null, false); }
                else if (!live && b.onEnableCalled) { b.onEnableCalled = false; Call(b, "OnDisable", null, false); }
                if (!go.activeInHierarchy) coroutines.RemoveAll(r => r.owner == b);
            }
            foreach (Transform child in go.transform.children.ToList()) Refresh(child.gameObject);
        }

        internal static MethodInfo Find(Type type, string name, bool withArgument)
        {
            var key = (type, name, withArgument);
            if (methods.TryGetValue(key, out MethodInfo found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
            {
                var candidates = t.GetMethods(flags).Where(m => m.Name == name && m.GetParameters().Length <= 1).ToList();
                found = candidates.FirstOrDefault(m => m.GetParameters().Length == (withArgument ? 1 : 0)) ?? candidates.FirstOrDefault();
            }
            return methods[key] = found;
        }

        /// <summary>Calls a method by name; an exception in it is logged and kept, and play goes on.</summary>
        internal static object Call(object target, string name, object value, bool required)
        {
            MethodInfo m = Find(target.GetType(), name, value != null);
            if (m == null)
            {
                if (required) Debug.LogWarning("No method " + name + " on " + target);
                return null;
            }
            try
            {
                return m.Invoke(target, m.GetParameters().Length == 1 ? new[] { value } : null);
            }
            catch (TargetInvocationException e)
            {
                Report(e.InnerException);
                return null;
            }
        }

        internal static void Report(Exception e)
        {
            exceptions.Add(e);
            Console.Error.WriteLine(e);
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogWarning("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var c = new Coroutine { owner = owner };
            c.stack.Push(routine);
            Advance(c);
            if (!c.done) coroutines.Add(c);
            return c;
        }

        static void Resume(Coroutine c)
        {
            if (c.done || !coroutines.Contains(c)) return;
            if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy) { coroutines.Remove(c); return; }
            if (Time.time < c.waitUntil - 1e-4f || (c.waitFor != null && !c.waitFor.done)) return;
            Advance(c);
            if (c.done) coroutines.Remove(c);
        }

        /// <summary>Runs the routine up to its next yield and records what it waits for.</summary>
        static void Advance(Coroutine c)
        {
            c.waitUntil = 0;
            c.waitFor = null;
            while (c.stack.Count > 0)
            {
                IEnumerator top = c.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Report(e); more = false; c.stack.Clear(); }
                if (!more) { if (c.stack.Count > 0) c.stack.Pop(); continue; }
                object y = top.Current;
                if (y is IEnumerator nested) { c.stack.Push(nested); continue; }
                if (y is WaitForSeconds w) c.waitUntil = Time.time + w.seconds;
                else if (y is Coroutine other) c.waitFor = other;
                // Anything else, an AsyncOperation too, resumes at the next coroutine pass, as in Unity.
                return;
            }
            c.done = true;
        }

        internal static void Destroy(Object obj)
        {
            // The object is destroyed at once, with OnDisable and OnDestroy run now. Unity's
            // Object.Destroy waits until after the current frame's update loop.
            if (obj == null) return;
            if (obj is GameObject go)
            {
                foreach (Transform child in go.transform.children.ToList()) Destroy(child.gameObject);
                foreach (var c in go.components.ToList()) DestroyComponent(c);
                go.destroyed = true;
                go.transform.parent?.children.Remove(go.transform);
                objects.Remove(go);
            }
            else if (obj is Transform t) Destroy(t.gameObject);
            else if (obj is Component comp) { DestroyComponent(comp); comp.gameObject.components.Remove(comp); }
            else obj.destroyed = true;
        }

        static void DestroyComponent(Component c)
        {
            if (c is MonoBehaviour b)
            {
                if (b.onEnableCalled) { b.onEnableCalled = false; Call(b, "OnDisable", null, false); }
                if (b.awoken) Call(b, "OnDestroy", null, false);
                coroutines.RemoveAll(r => r.owner == b);
            }
            c.destroyed = true;
        }

        /// <summary>Copies an object, its children and their components; references inside the original point inside the copy.</summary>
        internal static T Instantiate<T>(T original) where T : Object
        {
            GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
            var map = new Dictionary<Object, Object>();
            bool wasBuilding = building;
            building = true;
            GameObject copy = CopyTree(source, map, null);
            foreach (var pair in map.ToList())
                if (pair.Key is Component from && !(from is Transform)) CopyFields(from, pair.Value, map);
            building = wasBuilding;
            copy.isAsset = false;
            Refresh(copy);
            return (T)map[original];
        }

        static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map, Transform parent)
        {
            var copy = new GameObject(source.name, source.transform is RectTransform ? new[] { typeof(RectTransform) } : Type.EmptyTypes);
            copy.activeSelf = source.activeSelf;
            copy.tag = source.tag;
            copy.layer = source.layer;
            Transform from = source.transform, to = copy.transform;
            to.m_LocalPosition = from.m_LocalPosition;
            to.m_LocalRotation = from.m_LocalRotation;
            to.m_LocalScale = from.m_LocalScale;
            // Only a RectTransform's anchoredPosition is copied. Unity's Instantiate also copies
            // its size, anchors and pivot.
            if (from is RectTransform rf) ((RectTransform)to).anchoredPosition = rf.anchoredPosition;
            if (parent != null) { to.m_Parent = parent; parent.children.Add(to); }
            map[source] = copy;
            map[from] = to;
            foreach (var c in source.components.Skip(1))
                map[c] = copy.Attach((Component)Activator.CreateInstance(c.GetType(), true));
            foreach (Transform child in from.children) CopyTree(child.gameObject, map, to);
            return copy;
        }

        /// <summary>
        /// Every field is copied, private ones without SerializeField included. Unity's Instantiate
        /// copies only serialized fields and leaves the rest at their defaults.
        /// </summary>
        static void CopyFields(object from, object to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
                if (t != typeof(MonoBehaviour))
                    foreach (FieldInfo f in t.GetFields(flags))
                        f.SetValue(to, Remap(f.GetValue(from), map));
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o) return map.TryGetValue(o, out Object mapped) ? mapped : o;
            if (value is Array a && typeof(Object).IsAssignableFrom(a.GetType().GetElementType()))
            {
                var copy = (Array)a.Clone();
                for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
                return copy;
            }
            if (value is IList list && value.GetType().IsGenericType && value.GetType().GetGenericTypeDefinition() == typeof(List<>))
            {
                var copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list) copy.Add(Remap(item, map));
                return copy;
            }
            if (value is Events.UnityEvent e) return e.CopyPersistent(target => Remap(target, map));
            return value;
        }

        /// <summary>Loads a scene registered with SceneManager; inside a frame the load waits for the frame's end.</summary>
        internal static void LoadScene(string name)
        {
            if (inFrame) { pendingScene = name; return; }
            if (!scenes.TryGetValue(name, out Action build))
            {
                Report(new ArgumentException("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings"));
                return;
            }
            foreach (var go in objects.Where(o => o.transform.parent == null && !o.persistent).ToList()) Destroy(go);
            var before = new HashSet<GameObject>(objects);
            SceneManagement.SceneManager.active = new SceneManagement.Scene(name);
            building = true;
            try { build(); }
            finally { building = false; }
            var added = objects.Where(o => !before.Contains(o)).ToList();
            foreach (var go in added.Where(o => o.transform.parent == null)) Refresh(go);
            Send(added.SelectMany(o => o.components.OfType<MonoBehaviour>()), "OnApplicationPause", false);
            SceneManagement.SceneManager.RaiseLoaded();
        }
    }
}
