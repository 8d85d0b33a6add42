// Engine stand-in: the player loop (messages, Invoke, coroutines, scene loads, Instantiate, Destroy)
// and EngineHost, the few calls a host program uses to play the engine's part. Written for this project.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    internal static class Engine
    {
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<MonoBehaviour> scripts = new List<MonoBehaviour>();
        internal static readonly List<Component> deferred = new List<Component>();
        internal static readonly List<Exception> errors = new List<Exception>();
        internal static int deferDepth, assetDepth, frameCount;
        internal static string loadedLevel = string.Empty;
        internal static bool quitRequested;

        static readonly List<Object> toDestroy = new List<Object>();
        static readonly List<Pending> invokes = new List<Pending>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<SceneLoad> loads = new List<SceneLoad>();
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        static int phase;

        sealed class Pending { public MonoBehaviour owner; public string method; public float due, repeat; }
        sealed class SceneLoad { public string name; public bool additive; public AsyncOperation operation; }

        internal sealed class Routine
        {
            public MonoBehaviour owner;
            public readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
            public object wait;
            public float until;
            public int frame, phase;
            public bool done;
        }

        internal static void Reset()
        {
            foreach (GameObject go in roots.ToArray())
                DestroyNow(go, false);
            roots.Clear(); scripts.Clear(); deferred.Clear(); errors.Clear();
            toDestroy.Clear(); invokes.Clear(); routines.Clear(); loads.Clear();
            deferDepth = assetDepth = frameCount = 0;
            loadedLevel = string.Empty;
            quitRequested = false;
            Time.Reset();
            Input.Reset();
        }

        internal static void AddRoot(GameObject go)
        {
            if (!go.asset)
                roots.Add(go);
        }

        // ---------------- messages ----------------

        static MethodInfo Method(Type type, string name, int argCount)
        {
            string key = type.FullName + ":" + name + ":" + argCount;
            MethodInfo found;
            if (methods.TryGetValue(key, out found))
                return found;
            for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name && m.GetParameters().Length == argCount)
                    {
                        found = m;
                        break;
                    }
            methods[key] = found;
            return found;
        }

        internal static void Report(Exception e)
        {
            while (e is TargetInvocationException && e.InnerException != null)
                e = e.InnerException;
            errors.Add(e);
            Console.WriteLine(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
        }

        internal static object Send(MonoBehaviour script, string name, params object[] args)
        {
            MethodInfo m = Method(script.GetType(), name, args.Length);
            if (m == null && args.Length > 0)
            {
                m = Method(script.GetType(), name, 0);
                args = new object[0];
            }
            if (m == null)
                return null;
            try
            {
                return m.Invoke(script, args);
            }
            catch (Exception e)
            {
                Report(e);
                return null;
            }
        }

        internal static void SendToObject(GameObject go, string name, params object[] args)
        {
            if (go == null || !go.activeInHierarchy)
                return;
            foreach (Component c in go.components.ToArray())
            {
                MonoBehaviour script = c as MonoBehaviour;
                if (script != null && script.awoken && !script.destroyed)
                    Send(script, name, args);
            }
        }

        internal static void SendToAll(string name, params object[] args)
        {
            foreach (MonoBehaviour script in scripts.ToArray())
                if (script.awoken && !script.destroyed)
                    Send(script, name, args);
        }

        // ---------------- lifetime ----------------

        internal static void ComponentAdded(Component c)
        {
            MonoBehaviour script = c as MonoBehaviour;
            if (script == null || c.owner.asset)
                return;
            scripts.Add(script);
            if (deferDepth > 0)
                deferred.Add(script);
            else if (c.owner.activeInHierarchy)
                Enable(script);
        }

        internal static void Enable(MonoBehaviour script)
        {
            if (script.destroyed || script.owner.asset || !script.owner.activeInHierarchy)
                return;
            if (!script.awoken)
            {
                script.awoken = true;
                Send(script, "Awake");
            }
            if (script.enabled && !script.live && !script.destroyed && script.owner.activeInHierarchy)
            {
                script.live = true;
                Send(script, "OnEnable");
            }
        }

        internal static void Disable(MonoBehaviour script)
        {
            if (script.live)
            {
                script.live = false;
                Send(script, "OnDisable");
            }
        }

        internal static void BeginDefer() { deferDepth++; }

        internal static void EndDefer()
        {
            if (--deferDepth > 0)
                return;
            while (deferred.Count > 0)
            {
                Component[] batch = deferred.ToArray();
                deferred.Clear();
                foreach (Component c in batch)
                    Enable((MonoBehaviour)c);
            }
        }

        internal static void ActiveChanged(GameObject go, bool nowActive)
        {
            if (go.asset)
                return;
            foreach (Component c in go.components.ToArray())
            {
                MonoBehaviour script = c as MonoBehaviour;
                if (script == null)
                    continue;
                if (!nowActive)
                    Disable(script);
                else if (deferDepth > 0)
                    deferred.Add(script);
                else
                    Enable(script);
            }
            foreach (Transform child in go.transform.children.ToArray())
                if (child.gameObject.selfActive)
                    ActiveChanged(child.gameObject, nowActive);
        }

        internal static void DestroyLater(Object obj)
        {
            if (!ReferenceEquals(obj, null) && !obj.destroyed && !toDestroy.Contains(obj))
                toDestroy.Add(obj);
        }

        static void Subtree(GameObject go, List<GameObject> list)
        {
            list.Add(go);
            foreach (Transform child in go.transform.children)
                Subtree(child.gameObject, list);
        }

        internal static void DestroyNow(Object obj, bool messages = true)
        {
            if (obj.destroyed)
                return;
            GameObject go = obj as GameObject;
            Component component = obj as Component;
            List<GameObject> all = new List<GameObject>();
            List<Component> gone = new List<Component>();
            if (go != null)
            {
                Subtree(go, all);
                foreach (GameObject g in all)
                    gone.AddRange(g.components);
            }
            else if (component != null && !(component is Transform))
                gone.Add(component);
            else
            {
                // A Transform is only flagged destroyed and stays attached to its object. Unity
                // refuses to destroy a Transform component and leaves it untouched.
                obj.destroyed = true;
                return;
            }
            if (messages)
            {
                foreach (Component c in gone)
                    if (c is MonoBehaviour)
                        Disable((MonoBehaviour)c);
                foreach (Component c in gone)
                    if (c is MonoBehaviour && ((MonoBehaviour)c).awoken && !c.destroyed)
                        Send((MonoBehaviour)c, "OnDestroy");
            }
            if (go != null)
            {
                Transform parent = go.transform.parentTransform;
                if (parent != null)
                    parent.children.Remove(go.transform);
                else
                    roots.Remove(go);
                foreach (GameObject g in all)
                    g.destroyed = true;
            }
            else
                component.owner.components.Remove(component);
            foreach (Component c in gone)
            {
                c.destroyed = true;
                MonoBehaviour script = c as MonoBehaviour;
                if (script != null)
                {
                    scripts.Remove(script);
                    invokes.RemoveAll(p => p.owner == script);
                }
            }
        }

        // ---------------- finding ----------------

        internal static IEnumerable<Object> Find(Type type, bool includeInactive)
        {
            foreach (GameObject root in roots.ToArray())
                foreach (Object o in Walk(root, type, includeInactive))
                    yield return o;
        }

        static IEnumerable<Object> Walk(GameObject go, Type type, bool includeInactive)
        {
            if (go.destroyed || (!includeInactive && !go.selfActive))
                yield break;
            if (type == typeof(GameObject))
                yield return go;
            else
                foreach (Component c in go.components.ToArray())
                    if (!c.destroyed && type.IsInstanceOfType(c))
                        yield return c;
            foreach (Transform child in go.transform.children.ToArray())
                foreach (Object o in Walk(child.gameObject, type, includeInactive))
                    yield return o;
        }

        // ---------------- Instantiate ----------------

        internal static Object Clone(Object original, Vector3? position)
        {
            GameObject source = original as GameObject ?? (original is Component ? ((Component)original).gameObject : null);
            if (source == null)
                return original;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            BeginDefer();
            try
            {
                GameObject copy = CloneTree(source, map);
                foreach (KeyValuePair<Object, Object> pair in map)
                    if (pair.Key is Component && !(pair.Key is Transform))
                        CopyFields(pair.Key, pair.Value, map);
                copy.name = source.name + "(Clone)";
                if (position.HasValue)
                    copy.transform.position = position.Value;
                return map[original];
            }
            finally
            {
                EndDefer();
            }
        }

        static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(source.name);
            copy.tag = source.tag;
            copy.layer = source.layer;
            copy.selfActive = source.selfActive;
            map[source] = copy;
            Transform from = source.transform, to = copy.transform;
            map[from] = to;
            foreach (Component c in source.components)
                if (!(c is Transform) && !c.destroyed)
                {
                    Component clone = (Component)Activator.CreateInstance(c.GetType(), true);
                    clone.owner = copy;
                    copy.components.Add(clone);
                    map[c] = clone;
                    ComponentAdded(clone);
                }
            foreach (Transform child in from.children)
            {
                GameObject childCopy = CloneTree(child.gameObject, map);
                childCopy.transform.SetParent(to, false);
            }
            to.localPosition = from.localPosition;
            to.localEulerAngles = from.localEulerAngles;
            to.localScale = from.localScale;
            return copy;
        }

        static void CopyFields(object source, object target, Dictionary<Object, Object> map)
        {
            for (Type t = source.GetType(); t != typeof(Component) && t != null; t = t.BaseType)
            {
                bool engineType = t.Assembly == typeof(Engine).Assembly;
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
#pragma warning disable SYSLIB0050
                    if ((f.Attributes & FieldAttributes.NotSerialized) != 0 || f.IsInitOnly || typeof(Delegate).IsAssignableFrom(f.FieldType))
                        continue;
#pragma warning restore SYSLIB0050
                    // Script fields are copied when public or marked SerializeField, whatever
                    // their type. Unity carries over only fields whose type it can serialize.
                    if (!engineType && !f.IsPublic && !f.IsDefined(typeof(SerializeField), false))
                        continue;
                    f.SetValue(target, Remap(f.GetValue(source), map));
                }
            }
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            Object o = value as Object;
            if (!ReferenceEquals(o, null))
            {
                Object mapped;
                return map.TryGetValue(o, out mapped) ? mapped : o;
            }
            Array array = value as Array;
            if (array != null)
            {
                Array copy = (Array)array.Clone();
                for (int i = 0; i < copy.Length; i++)
                    copy.SetValue(Remap(copy.GetValue(i), map), i);
                return copy;
            }
            if (value is IList && value.GetType().IsGenericType)
            {
                IList list = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in (IList)value)
                    list.Add(Remap(item, map));
                return list;
            }
            // Other references, such as plain class instances or dictionaries, end up shared by
            // original and clone. Unity gives the clone its own copy of a serializable class.
            return value;
        }

        // ---------------- Invoke and coroutines ----------------

        internal static void AddInvoke(MonoBehaviour owner, string method, float time, float repeat)
        {
            invokes.Add(new Pending { owner = owner, method = method, due = Time.time + time, repeat = repeat });
        }

        internal static void CancelInvokes(MonoBehaviour owner) { invokes.RemoveAll(p => p.owner == owner); }

        static void RunInvokes()
        {
            foreach (Pending p in invokes.OrderBy(p => p.due).ToArray())
            {
                if (p.owner.destroyed)
                {
                    invokes.Remove(p);
                    continue;
                }
                if (Time.time + 1e-5f < p.due || !invokes.Contains(p))
                    continue;
                if (p.repeat < 0f)
                    invokes.Remove(p);
                else
                    p.due += Math.Max(p.repeat, 1e-4f);
                MethodInfo m = Method(p.owner.GetType(), p.method, 0);
                if (m == null)
                    Debug.Log("Trying to Invoke method: " + p.owner.GetType().Name + "." + p.method + " couldn't be called.");
                else
                    Send(p.owner, p.method);
            }
        }

        internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator enumerator)
        {
            Routine r = new Routine { owner = owner };
            r.stack.Push(enumerator);
            routines.Add(r);
            Step(r);
            return new Coroutine(r);
        }

        static void Step(Routine r)
        {
            try
            {
                while (r.stack.Count > 0)
                {
                    IEnumerator top = r.stack.Peek();
                    if (!top.MoveNext())
                    {
                        r.stack.Pop();
                        continue;
                    }
                    object y = top.Current;
                    if (y is IEnumerator)
                    {
                        r.stack.Push((IEnumerator)y);
                        continue;
                    }
                    r.wait = y;
                    r.frame = frameCount;
                    r.phase = phase;
                    if (y is WaitForSeconds)
                        r.until = Time.time + ((WaitForSeconds)y).seconds;
                    return;
                }
            }
            catch (Exception e)
            {
                Report(e);
            }
            r.done = true;
            routines.Remove(r);
        }

        static bool Ready(Routine r, bool endOfFrame)
        {
            object w = r.wait;
            if (w is WaitForEndOfFrame)
                return endOfFrame && r.phase < phase;
            if (endOfFrame)
                return false;
            if (w is WaitForSeconds)
                return Time.time + 1e-5f >= r.until;
            if (w is AsyncOperation)
                return ((AsyncOperation)w).isDone;
            if (w is Coroutine)
                return ((Coroutine)w).routine.done;
            return r.frame < frameCount;
        }

        static void RunRoutines(bool endOfFrame)
        {
            phase++;
            foreach (Routine r in routines.ToArray())
            {
                if (r.done)
                    continue;
                if (r.owner.destroyed || !r.owner.gameObject.activeInHierarchy)
                {
                    routines.Remove(r);
                    continue;
                }
                if (Ready(r, endOfFrame))
                    Step(r);
            }
        }

        // ---------------- scenes ----------------

        internal static AsyncOperation QueueLoad(string name, bool additive)
        {
            SceneLoad load = new SceneLoad { name = name, additive = additive, operation = new AsyncOperation() };
            loads.Add(load);
            return load.operation;
        }

        internal static bool Loading { get { return loads.Count > 0; } }

        internal static void ProcessLoads()
        {
            for (int guard = 0; loads.Count > 0 && guard < 32; guard++)
            {
                SceneLoad load = loads[0];
                loads.RemoveAt(0);
                if (!load.additive)
                {
                    foreach (GameObject root in roots.ToArray())
                        if (!root.keep)
                            DestroyNow(root);
                    loadedLevel = load.name;
                }
                BeginDefer();
                try
                {
                    if (EngineHost.SceneLoader != null)
                        EngineHost.SceneLoader(load.name);
                }
                catch (Exception e)
                {
                    Report(e);
                }
                finally
                {
                    EndDefer();
                }
                load.operation.done = true;
            }
        }

        // ---------------- the frame ----------------

        static void Each(string message, bool requireStarted)
        {
            foreach (MonoBehaviour script in scripts.ToArray())
                if (script.live && !script.destroyed && (script.started || !requireStarted))
                    Send(script, message);
        }

        internal static void Frame()
        {
            frameCount++;
            Time.Advance();
            Input.BeginFrame();
            // Only scripts enabled before this frame start now; one enabled by another's Start
            // waits for the next frame.
            foreach (MonoBehaviour script in scripts.Where(s => s.live && !s.started).ToArray())
                if (script.live && !script.started && !script.destroyed)
                {
                    script.started = true;
                    IEnumerator routine = Send(script, "Start") as IEnumerator;
                    if (routine != null)
                        StartRoutine(script, routine);
                }
            // FixedUpdate runs exactly once per frame while timeScale is above zero. Unity runs it
            // as many times as fixed steps have elapsed, which can be none or several in one
            // frame.
            if (Time.timeScale > 0f)
                Each("FixedUpdate", true);
            Input.DeliverMouse();
            Each("Update", true);
            RunInvokes();
            RunRoutines(false);
            Each("LateUpdate", true);
            GUI.BeginFrame();
            Each("OnGUI", true);
            RunRoutines(true);
            while (toDestroy.Count > 0)
            {
                Object[] batch = toDestroy.ToArray();
                toDestroy.Clear();
                foreach (Object o in batch)
                    DestroyNow(o);
            }
            ProcessLoads();
        }
    }

    /// <summary>
    /// What a host program uses to play the engine's part: the build's scenes and their builder,
    /// assets under Resources paths, the frame loop, input, contacts and triggers, and the screen's texts.
    /// </summary>
    public static class EngineHost
    {
        /// <summary>Scene names in build-index order.</summary>
        public static readonly List<string> Scenes = new List<string>();

        /// <summary>Builds the named scene's objects when the engine loads it.</summary>
        public static Action<string> SceneLoader;

        public static IList<Exception> Errors { get { return Engine.errors; } }
        public static bool QuitRequested { get { return Engine.quitRequested; } }
        public const int FramesPerSecond = 60;

        /// <summary>Destroys every object and clears the loop, input, time and loaded assets.</summary>
        public static void Reset()
        {
            Engine.Reset();
            Resources.Reset();
            PlayerPrefs.Reset();
        }

        /// <summary>Loads the first scene, as the player does at start.</summary>
        public static void Launch(string scene)
        {
            Application.LoadLevel(scene);
            Engine.ProcessLoads();
        }

        /// <summary>Registers an asset (a prefab, a material) under its Resources path; it is built on first load.</summary>
        public static void RegisterAsset(string path, Func<Object> build) { Resources.Register(path, build); }

        /// <summary>Builds objects as assets: they are not in the scene and receive no messages.</summary>
        public static T BuildAsset<T>(Func<T> build) where T : Object
        {
            Engine.assetDepth++;
            try
            {
                return build();
            }
            finally
            {
                Engine.assetDepth--;
            }
        }

        public static void RunFrames(int frames)
        {
            for (int i = 0; i < frames && !Engine.quitRequested; i++)
                Engine.Frame();
        }

        public static void RunSeconds(float seconds) { RunFrames((int)Math.Ceiling(seconds * FramesPerSecond - 1e-3)); }

        /// <summary>A click on the object's collider: mouse down, then up and up-as-button the next frame.</summary>
        public static bool Tap(GameObject go) { return Input.QueueTap(go); }

        /// <summary>A touch kept on the object (it also presses the mouse there, as a device does).</summary>
        public static bool Hold(GameObject go) { return Input.QueueHold(go); }

        public static bool Release(GameObject go) { return Input.QueueRelease(go); }

        public static void PressKey(KeyCode key) { Input.QueueKey(key); }

        /// <summary>
        /// Physics reports that a touched b: a's collider entered b's trigger when either is a
        /// trigger, else the two collided and stay in contact for a step. Both sides hear it.
        /// </summary>
        public static void Touch(GameObject a, GameObject b)
        {
            Collider2D ca = a.GetComponent<Collider2D>(), cb = b.GetComponent<Collider2D>();
            if ((ca != null && ca.isTrigger) || (cb != null && cb.isTrigger))
            {
                Engine.SendToObject(b, "OnTriggerEnter2D", ca);
                Engine.SendToObject(a, "OnTriggerEnter2D", cb);
            }
            else
            {
                Collide(a, b, Vector2.zero, a.transform.position);
                Collide(a, b, Vector2.zero, a.transform.position, true);
            }
        }

        /// <summary>Physics reports a contact between a and b at the point with the given relative velocity.</summary>
        public static void Collide(GameObject a, GameObject b, Vector2 relativeVelocity, Vector2 point, bool stay = false)
        {
            string message = stay ? "OnCollisionStay2D" : "OnCollisionEnter2D";
            Engine.SendToObject(a, message, new Collision2D(b, relativeVelocity, point));
            Engine.SendToObject(b, message, new Collision2D(a, relativeVelocity, point));
        }

        public static void Focus(bool focused) { Engine.SendToAll("OnApplicationFocus", focused); }

        /// <summary>Each active TextMesh's object path and text in hierarchy order, then the GUI's texts.</summary>
        public static List<KeyValuePair<string, string>> ScreenTexts()
        {
            List<KeyValuePair<string, string>> texts = new List<KeyValuePair<string, string>>();
            foreach (Object o in Engine.Find(typeof(TextMesh), false))
            {
                TextMesh mesh = (TextMesh)o;
                MeshRenderer r = mesh.GetComponent<MeshRenderer>();
                if (r == null || r.enabled)
                    texts.Add(new KeyValuePair<string, string>(PathOf(mesh.transform), mesh.text));
            }
            foreach (string text in GUI.texts)
                texts.Add(new KeyValuePair<string, string>("GUI", text));
            return texts;
        }

        public static string PathOf(Transform t) { return t.parent == null ? t.name : PathOf(t.parent) + "/" + t.name; }
    }
}
