// Stand-in for the Unity engine's player loop: the scene's objects, the messages sent to their
// components, invokes, coroutines, delayed destroys and scene loads, one frame at a time. Host is
// what only the host program does: build scenes, run frames, feed input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    internal sealed class InvokeEntry
    {
        internal MonoBehaviour target;
        internal string method;
        internal float due;
        internal float repeat;
    }

    internal static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<KeyValuePair<Object, float>> doomed = new List<KeyValuePair<Object, float>>();
        internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static string pendingScene;
        static int suspended;
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        const float Epsilon = 1e-4f;

        internal static bool Suspended { get { return suspended > 0; } }

        internal static IEnumerable<GameObject> ActiveObjects()
        {
            for (int i = 0; i < objects.Count; i++)
            {
                GameObject go = objects[i];
                if (go.inScene && go.activeInHierarchy) yield return go;
            }
        }

        // A message or invoked method: private or public, declared on the type or a base script.
        internal static MethodInfo FindMethod(Type type, string name, int parameters)
        {
            string key = type.FullName + ":" + name + ":" + parameters;
            MethodInfo found;
            if (methods.TryGetValue(key, out found)) return found;
            for (Type t = type; found == null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == parameters);
            }
            methods[key] = found;
            return found;
        }

        internal static void Send(MonoBehaviour target, string message, params object[] args)
        {
            MethodInfo m = FindMethod(target.GetType(), message, args.Length);
            if (m == null) return;
            try
            {
                m.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException);
            }
        }

        internal static void Activate(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
            {
                if (!go.activeInHierarchy) return;
                Wake(c);
            }
            foreach (Transform child in go.transform.children.ToArray())
            {
                if (child.gameObject.activeSelf && go.activeInHierarchy) Activate(child.gameObject);
            }
        }

        internal static void Wake(Component c)
        {
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb == null || mb.destroyed) return;
            if (!mb.awoken)
            {
                mb.awoken = true;
                Send(mb, "Awake");
            }
            if (mb.enabled && !mb.destroyed && mb.gameObject.activeInHierarchy) Enable(mb);
        }

        internal static void Enable(MonoBehaviour mb)
        {
            if (mb.enabledSent) return;
            mb.enabledSent = true;
            Send(mb, "OnEnable");
        }

        internal static void Disable(MonoBehaviour mb)
        {
            if (!mb.enabledSent) return;
            mb.enabledSent = false;
            Send(mb, "OnDisable");
        }

        // A coroutine ends when its object goes inactive.
        internal static void Deactivate(GameObject go)
        {
            foreach (Transform child in go.transform.children.ToArray())
            {
                Deactivate(child.gameObject);
            }
            foreach (Component c in go.components.ToArray())
            {
                if (c is MonoBehaviour) Disable((MonoBehaviour)c);
            }
            coroutines.RemoveAll(c => !c.owner.gameObject.activeInHierarchy);
        }

        /// <summary>
        /// Destruction happens at once here: the objects are marked destroyed, compare equal to
        /// null, and get OnDisable and OnDestroy before the call returns. Unity instead defers
        /// Destroy until after the current Update loop.
        /// </summary>
        internal static void Destroy(Object obj)
        {
            if (obj == null) return;
            GameObject go = obj as GameObject;
            if (go != null)
            {
                List<Component> all = new List<Component>();
                MarkTree(go, all);
                foreach (Component c in all)
                {
                    Dispose(c);
                }
                if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
            }
            else
            {
                Component c = (Component)obj;
                c.gameObject.components.Remove(c);
                Dispose(c);
            }
        }

        static void MarkTree(GameObject go, List<Component> all)
        {
            go.destroyed = true;
            all.AddRange(go.components);
            foreach (Transform child in go.transform.children)
            {
                MarkTree(child.gameObject, all);
            }
        }

        static void Dispose(Component c)
        {
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb != null && !mb.destroyed)
            {
                Disable(mb);
                if (mb.awoken) Send(mb, "OnDestroy");
            }
            c.destroyed = true;
        }

        internal static void DestroyLater(Object obj, float t)
        {
            doomed.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
        }

        internal static void Schedule(MonoBehaviour target, string method, float time, float repeat)
        {
            if (FindMethod(target.GetType(), method, 0) == null)
            {
                Debug.LogError("Trying to Invoke method: " + target.GetType().Name + "." + method + " couldn't be called.");
                return;
            }
            invokes.Add(new InvokeEntry { target = target, method = method, due = Time.time + time, repeat = repeat });
        }

        // Copies a GameObject with its children and components. Serialized fields (public or
        // [SerializeField]) are copied, and those that point into the copied hierarchy point at the
        // copies.
        internal static GameObject Copy(GameObject original, Action<GameObject> place)
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject root;
            suspended++;
            try
            {
                root = CloneTree(original, null, map);
                root.name = original.name + "(Clone)";
                if (place != null) place(root);
                foreach (KeyValuePair<Object, Object> pair in map)
                {
                    if (pair.Key is Component && !(pair.Key is Transform)) CopyFields(pair.Key, pair.Value, map);
                }
            }
            finally
            {
                suspended--;
            }
            if (!Suspended && root.activeInHierarchy) Activate(root);
            return root;
        }

        static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject go = new GameObject(source.name, source.transform is RectTransform ? new[] { typeof(RectTransform) } : Type.EmptyTypes);
            go.tag = source.tag;
            go.SetActiveSilently(source.activeSelf);
            map[source] = go;
            map[source.transform] = go.transform;
            if (parent != null) go.transform.parent = parent;
            go.transform.localPosition = source.transform.localPosition;
            go.transform.localRotation = source.transform.localRotation;
            go.transform.localScale = source.transform.localScale;
            foreach (Component c in source.components)
            {
                if (c is Transform) continue;
                Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
                go.Attach(copy);
                if (c is Behaviour) ((Behaviour)copy).enabled = ((Behaviour)c).enabled;
                map[c] = copy;
            }
            foreach (Transform child in source.transform.children)
            {
                CloneTree(child.gameObject, go.transform, map);
            }
            return go;
        }

        static void CopyFields(Object source, Object target, Dictionary<Object, Object> map)
        {
            for (Type t = source.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || !(f.IsPublic || f.IsDefined(typeof(SerializeField), false))) continue;
                    f.SetValue(target, CopyValue(f.GetValue(source), map));
                }
            }
        }

        static object CopyValue(object value, Dictionary<Object, Object> map)
        {
            Object obj = value as Object;
            Object mapped;
            if ((object)obj != null) return map.TryGetValue(obj, out mapped) ? mapped : obj;
            Array array = value as Array;
            if (array != null)
            {
                Array copy = (Array)array.Clone();
                for (int i = 0; i < copy.Length; i++)
                {
                    copy.SetValue(CopyValue(array.GetValue(i), map), i);
                }
                return copy;
            }
            IList list = value as IList;
            if (list != null && value.GetType().IsGenericType)
            {
                IList copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list)
                {
                    copy.Add(CopyValue(item, map));
                }
                return copy;
            }
            // Instances of plain serializable classes come back as the same reference, so the
            // clone and the original share them, while Unity copies such fields deeply.
            return value;
        }

        static bool Runs(MonoBehaviour mb)
        {
            return !mb.destroyed && mb.gameObject.inScene && mb.enabled && mb.gameObject.activeInHierarchy;
        }

        internal static void Frame(float deltaTime)
        {
            Time.frameCount++;
            Time.deltaTime = deltaTime * Time.timeScale;
            Time.time += Time.deltaTime;
            Input.BeginFrame();
            foreach (string name in Input.clicks)
            {
                GameObject go = ActiveObjects().FirstOrDefault(o => o.name == name);
                if (go == null)
                {
                    Debug.Log("Nothing to click named " + name);
                    continue;
                }
                // OnMouseDown goes to the first active object with the clicked name, whether it
                // has a collider or not. Unity sends it only for a collider hit by a ray from the
                // pointer.
                foreach (Component c in go.components.ToArray())
                {
                    if (c is MonoBehaviour) Send((MonoBehaviour)c, "OnMouseDown");
                }
                UI.Button button = go.GetComponent<UI.Button>();
                try
                {
                    if (button != null && button.interactable) button.onClick.Invoke();
                }
                catch (Exception e)
                {
                    Debug.LogError(e);
                }
            }
            foreach (MonoBehaviour mb in behaviours.ToArray())
            {
                if (!mb.started && mb.awoken && Runs(mb))
                {
                    mb.started = true;
                    Send(mb, "Start");
                }
            }
            // Only Update and LateUpdate are sent each frame. FixedUpdate is never sent here,
            // while Unity calls it on its fixed timestep.
            SendToAll("Update");
            RunInvokes();
            foreach (Coroutine c in coroutines.ToArray())
            {
                if (!c.done && Time.frameCount >= c.resumeFrame && Time.time + Epsilon >= c.resumeAt && !c.owner.destroyed && c.owner.gameObject.activeInHierarchy) c.Step();
            }
            coroutines.RemoveAll(c => c.done || c.owner.destroyed);
            SendToAll("LateUpdate");
            // Physics steps once per frame here, after LateUpdate, while Unity runs its physics in
            // fixed steps ahead of Update.
            Physics.Step();
            foreach (KeyValuePair<Object, float> d in doomed.ToArray())
            {
                if (d.Value <= Time.time + Epsilon)
                {
                    doomed.Remove(d);
                    Destroy(d.Key);
                }
            }
            if (pendingScene != null) LoadScene();
            objects.RemoveAll(o => o.destroyed);
            behaviours.RemoveAll(b => b.destroyed);
            PlayerPrefs.SaveIfChanged();
        }

        static void SendToAll(string message)
        {
            foreach (MonoBehaviour mb in behaviours.ToArray())
            {
                if (mb.started && Runs(mb)) Send(mb, message);
            }
        }

        static void RunInvokes()
        {
            foreach (InvokeEntry i in invokes.Where(i => i.due <= Time.time + Epsilon).OrderBy(i => i.due).ToList())
            {
                if (!invokes.Contains(i)) continue;
                if (i.repeat >= 0 && !i.target.destroyed) i.due += i.repeat;
                else invokes.Remove(i);
                if (!i.target.destroyed) Send(i.target, i.method);
            }
            invokes.RemoveAll(i => i.target.destroyed);
        }

        // Every object that DontDestroyOnLoad did not keep is destroyed; the scene is built anew,
        // and its objects wake (Awake and OnEnable) before any of them starts.
        internal static void LoadScene()
        {
            string name = pendingScene;
            pendingScene = null;
            foreach (GameObject go in objects.ToArray())
            {
                if (go.transform.parent == null && !go.persistent) Destroy(go);
            }
            objects.RemoveAll(o => o.destroyed);
            int first = objects.Count;
            suspended++;
            try
            {
                scenes[name]();
            }
            finally
            {
                suspended--;
            }
            foreach (GameObject go in objects.GetRange(first, objects.Count - first))
            {
                if (go.inScene && go.transform.parent == null && go.activeSelf) Activate(go);
            }
        }

        internal static void Clear()
        {
            foreach (GameObject go in objects.ToArray())
            {
                if (go.transform.parent == null) Destroy(go);
            }
            objects.Clear();
            behaviours.Clear();
            invokes.Clear();
            coroutines.Clear();
            doomed.Clear();
            Physics.Clear();
            pendingScene = null;
            Time.time = 0;
            Time.frameCount = 0;
            Time.timeScale = 1;
        }
    }

    // What only the host does: register and load scenes, run frames, feed the next frame's input,
    // seed Random and list the scene's active objects.
    public static class Host
    {
        public static bool QuitRequested { get; internal set; }

        public static void RegisterScene(string name, Action build)
        {
            Engine.scenes[name] = build;
        }

        // Loads a scene at once, destroying everything that was there, kept objects too.
        public static void Start(string scene)
        {
            Engine.Clear();
            QuitRequested = false;
            Engine.pendingScene = scene;
            Engine.LoadScene();
        }

        // Takes an object the scene builder made out of the scene: no life, no physics, not found.
        public static void MakePrefab(GameObject root)
        {
            root.inScene = false;
            Engine.objects.Remove(root);
            Engine.behaviours.RemoveAll(b => b.gameObject == root);
            foreach (Transform child in root.transform.children)
            {
                MakePrefab(child.gameObject);
            }
        }

        public static void Seed(int seed)
        {
            Random.InitState(seed);
        }

        public static void PrefsFile(string path)
        {
            PlayerPrefs.Use(path);
        }

        public static void Frame(float deltaTime)
        {
            Engine.Frame(deltaTime);
        }

        public static void Mouse(Vector2 position, bool down, bool up)
        {
            Input.next.mouse = position;
            Input.next.mouseDown = down;
            Input.next.mouseUp = up;
        }

        public static void Touch(Vector2 position, TouchPhase phase)
        {
            Input.next.touches.Add(new Touch { position = position, phase = phase });
        }

        public static void Key(KeyCode key)
        {
            Input.next.keys.Add(key);
        }

        public static void Click(string objectName)
        {
            Input.next.clicks.Add(objectName);
        }

        public static IEnumerable<GameObject> ActiveObjects()
        {
            return Engine.ActiveObjects().ToList();
        }
    }
}
