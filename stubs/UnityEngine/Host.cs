// Stand-in for the Unity engine (UnityEngine): the player loop. Host is not Unity's API: it is the
// host-facing side that the Unity player would be, through which examples/Play runs the frames,
// feeds the touches and clicks, registers the scenes' builders and the assets, and starts anew.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class Host
    {
        internal sealed class Pending
        {
            internal MonoBehaviour owner;
            internal string method;
            internal float at;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Pending> invokes = new List<Pending>();
        internal static readonly Dictionary<string, Func<Object>> assets = new Dictionary<string, Func<Object>>();
        private static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        private static readonly List<MonoBehaviour> toWake = new List<MonoBehaviour>();
        private static int deferring;
        private static int frame;
        private static string nextScene;
        private static GameObject assetRoot;

        // the folder that Resources reads files from
        public static string resourcesPath;

        public static void RegisterScene(string name, Action builder) { scenes[name] = builder; }
        public static void RegisterAsset(string path, Func<Object> factory) { assets[path] = factory; Resources.cache.Clear(); }

        // runs one frame of deltaTime seconds
        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            frame++;
            foreach (MonoBehaviour b in behaviours.ToArray())
                if (b.onEnabled && !b.destroyed && !b.started)
                {
                    b.started = true;
                    Send(b, "Start");
                }
            Send("Update");
            foreach (Coroutine c in coroutines.ToArray())
            {
                if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy) coroutines.Remove(c);
                else if (frame >= c.resumeFrame && Time.time >= c.resumeAt) Step(c);
            }
            foreach (Pending p in invokes.ToArray())
                if (Time.time >= p.at)
                {
                    invokes.Remove(p);
                    if (!p.owner.destroyed) Send(p.owner, p.method);
                }
            Send("LateUpdate");
            if (nextScene != null) LoadNow();
            Input.EndFrame();
        }

        // runs frames of deltaTime until the seconds have passed
        public static void Run(float seconds, float deltaTime = 0.05f)
        {
            for (float t = 0; t < seconds; t += deltaTime) Frame(deltaTime);
        }

        // a finger goes down at a screen point, moves, and lifts
        public static void Press(Vector2 screenPoint) { Input.position = screenPoint; Input.held = true; Input.down = true; }
        public static void Move(Vector2 screenPoint) { Input.position = screenPoint; }
        public static void Release() { Input.held = false; Input.up = true; }

        // a click on a Button or Toggle, as the EventSystem would pass it on; false when no enabled EventSystem takes it
        public static bool Click(Component target)
        {
            GameObject go = target.gameObject;
            // Here the click goes straight to the target's own Button and Toggle, whatever lies
            // over it. Unity's EventSystem raycasts to the topmost target and also checks
            // Selectable.interactable.
            if (!go.activeInHierarchy || !objects.Exists(o => o.activeInHierarchy && o.GetComponent<EventSystem>() is EventSystem e && e.enabled)) return false;
            Button button = go.GetComponent<Button>();
            Toggle toggle = go.GetComponent<Toggle>();
            if (button != null && button.enabled) button.onClick.Invoke();
            if (toggle != null && toggle.enabled) toggle.isOn = !toggle.isOn;
            return (object)button != null || (object)toggle != null;
        }

        // destroys every object and forgets the scenes, assets, time and input: a new start
        public static void Reset()
        {
            for (int pass = 0; pass < 10 && objects.Count > 0; pass++)
                foreach (GameObject go in objects.ToArray())
                    if (go.transform.parent == null) Destroy(go);
            behaviours.Clear();
            coroutines.Clear();
            invokes.Clear();
            toWake.Clear();
            assets.Clear();
            scenes.Clear();
            Resources.cache.Clear();
            PlayerPrefs.loadedFrom = null;
            nextScene = null;
            assetRoot = null;
            Time.time = 0;
            frame = 0;
            Input.position = Vector3.zero;
            Input.held = Input.down = Input.up = false;
            Application.openedURL = null;
        }

        internal static void LoadScene(string name) { nextScene = name; }

        private static void LoadNow()
        {
            string name = nextScene;
            nextScene = null;
            foreach (GameObject go in objects.ToArray())
                if (go.transform.parent == null && !go.keptOnLoad) Destroy(go);
            Build(scenes[name]);
        }

        // builds without waking: the objects wake together afterwards, as a loaded scene does
        private static void Build(Action builder)
        {
            deferring++;
            try { builder(); }
            finally { deferring--; }
            if (deferring > 0) return;
            MonoBehaviour[] waking = toWake.ToArray();
            toWake.Clear();
            foreach (MonoBehaviour b in waking) Wake(b);
        }

        // an asset is built once, kept out of the scene under an inactive root
        internal static Object BuildAsset(Func<Object> factory)
        {
            Object asset = null;
            Build(() =>
            {
                asset = factory();
                if (asset is GameObject go)
                {
                    if (assetRoot == null)
                    {
                        assetRoot = new GameObject("Assets");
                        assetRoot.activeSelfValue = false;
                        assetRoot.keptOnLoad = true;
                    }
                    go.transform.SetParent(assetRoot.transform, false);
                }
            });
            return asset;
        }

        internal static void Attach(GameObject go, Component c)
        {
            c.gameObject = go;
            go.components.Add(c);
            if (c is MonoBehaviour b) behaviours.Add(b);
        }

        // Awake and OnEnable for what became active, after its parents and itself
        internal static void Refresh(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
                if (c is MonoBehaviour b) Wake(b);
            foreach (Transform child in go.transform.children.ToArray()) Refresh(child.gameObject);
        }

        private static void Wake(MonoBehaviour b)
        {
            if (b.destroyed) return;
            bool active = b.gameObject.activeInHierarchy;
            if (active && !b.awoken)
            {
                if (deferring > 0)
                {
                    if (!toWake.Contains(b)) toWake.Add(b);
                    return;
                }
                b.awoken = true;
                Send(b, "Awake");
            }
            bool on = active && b.enabled && b.awoken && !b.destroyed;
            if (on && !b.onEnabled)
            {
                b.onEnabled = true;
                Send(b, "OnEnable");
            }
            else if (!on) b.onEnabled = false;
        }

        /// <summary>
        /// Destruction takes effect at once here, whereas Unity's Object.Destroy waits until after
        /// the current Update loop.
        /// </summary>
        internal static void Destroy(Object obj)
        {
            if ((object)obj == null || obj.destroyed) return;
            if (!(obj is GameObject) && !(obj is Component))
            {
                obj.destroyed = true;
                return;
            }
            if (obj is Component component && !(obj is Transform))
            {
                Finish(component);
                return;
            }
            // Here a Transform destroys its whole GameObject, whereas Unity refuses to destroy a
            // Transform and logs an error.
            GameObject go = obj as GameObject ?? ((Component)obj).gameObject;
            go.destroyed = true;
            foreach (Transform child in go.transform.children.ToArray()) Destroy(child.gameObject);
            if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
            foreach (Component c in go.components.ToArray()) Finish(c);
            objects.Remove(go);
        }

        private static void Finish(Component c)
        {
            c.destroyed = true;
            if (!(c is Transform)) c.gameObject.components.Remove(c);
            if (c is MonoBehaviour b)
            {
                if (b.awoken) Send(b, "OnDestroy");
                behaviours.Remove(b);
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, System.Collections.IEnumerator routine)
        {
            Coroutine c = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(c);
            Step(c);
            return c;
        }

        private static void Step(Coroutine c)
        {
            if (!c.routine.MoveNext())
            {
                coroutines.Remove(c);
                return;
            }
            // Any yielded value other than WaitForSeconds, such as a nested IEnumerator or
            // WaitForEndOfFrame, waits just one frame here, unlike Unity.
            WaitForSeconds wait = c.routine.Current as WaitForSeconds;
            c.resumeAt = wait == null ? 0 : Time.time + wait.seconds;
            c.resumeFrame = frame + (wait == null ? 1 : 0);
        }

        private static void Send(string message)
        {
            foreach (MonoBehaviour b in behaviours.ToArray())
                if (b.onEnabled && b.started && !b.destroyed) Send(b, message);
        }

        private static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        // calls the behaviour's method of that name (private too), as Unity's messages do
        internal static void Send(MonoBehaviour b, string message)
        {
            Type type = b.GetType();
            if (!methods.TryGetValue((type, message), out MethodInfo method))
            {
                for (Type t = type; method == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    method = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                methods[(type, message)] = method;
            }
            if (method == null) return;
            try { method.Invoke(b, null); }
            catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
        }

        // clones the whole tree: public fields of scripts and the engine's own state are copied,
        // references into the cloned tree point into the clone
        internal static Object Instantiate(Object original)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject clone = CloneTree(source, map);
            clone.objectName = source.objectName + "(Clone)";
            foreach (KeyValuePair<Object, Object> pair in map)
                if (pair.Key is Component) CopyFields(pair.Key, pair.Value, map);
            Refresh(clone);
            return map[original];
        }

        private static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
        {
            GameObject clone = new GameObject(source.objectName);
            clone.tag = source.tag;
            clone.activeSelfValue = source.activeSelfValue;
            map[source] = clone;
            map[source.transform] = clone.transform;
            foreach (Component c in source.components)
            {
                if (c is Transform) continue;
                Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
                Attach(clone, copy);
                map[c] = copy;
            }
            foreach (Transform child in source.transform.children)
            {
                GameObject childClone = CloneTree(child.gameObject, map);
                childClone.transform.parentValue = clone.transform;
                clone.transform.children.Add(childClone.transform);
            }
            return clone;
        }

        private static void CopyFields(Object source, Object target, Dictionary<Object, Object> map)
        {
            for (Type t = source.GetType(); t != typeof(Object); t = t.BaseType)
            {
                bool engine = t.Assembly == typeof(Object).Assembly;
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // Of a script's own fields only the public ones are copied, so private
                    // [SerializeField] fields are left out, unlike Unity. Lists and arrays are
                    // shared by reference here, whereas Unity deep-copies serialized ones.
                    if (f.IsDefined(typeof(NonSerializedAttribute)) || f.IsInitOnly || (!engine && !f.IsPublic) || typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
                    object value = f.GetValue(source);
                    if (value is Object o && o != null && map.TryGetValue(o, out Object mapped)) value = mapped;
                    else if (value is Events.UnityEventBase e) value = e.CloneWith(map);
                    f.SetValue(target, value);
                }
            }
        }
    }
}
