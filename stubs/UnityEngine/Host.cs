// Host side of the engine stand-in: what the engine's player loop would do (frames, messages, coroutines,
// pointer and keys, contacts, scene loads), driven by the tests and the example. Not part of the engine's API.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        internal class Timer { internal MonoBehaviour owner; internal string method; internal float due; internal float repeat; }

        internal static int serial;
        internal static bool inFrame;
        internal static List<GameObject> all = new List<GameObject>();
        internal static List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();
        internal static List<Coroutine> coroutines = new List<Coroutine>();
        internal static List<Timer> invokes = new List<Timer>();
        internal static event Action Tick;
        internal static event Action Resetting;
        static List<(Component, Component)> contacts = new List<(Component, Component)>();
        static object pendingScene;
        static GameObject pressed;

        /// <summary>Length of one frame in seconds.</summary>
        public static float FrameTime = 1f / 60f;
        /// <summary>Scene names by build index, so that a load by name or by index knows both.</summary>
        public static List<string> BuildScenes = new List<string>();
        /// <summary>Told the build index and name of each scene that a script loads, after the old scene is gone.</summary>
        public static Action<int, string> SceneLoaded;
        /// <summary>Exceptions thrown out of scripts' messages (the engine logs them and goes on).</summary>
        public static List<Exception> Exceptions = new List<Exception>();
        public static List<string> OpenedUrls = new List<string>();
        public static int Quits;
        public static List<string> Log = new List<string>();
        public static RuntimePlatform Platform = RuntimePlatform.WindowsPlayer;
        public static NetworkReachability Reachability = NetworkReachability.NotReachable;
        public static int ScreenWidth = 1280, ScreenHeight = 720;

        internal static IEnumerable<GameObject> SceneObjects { get { return all.Where(g => g.inScene).ToList(); } }

        /// <summary>Empties the engine: a new scene (with its main camera) of the given build index, no prefs, no input.</summary>
        public static void Reset(int sceneIndex = 0, string sceneName = null)
        {
            foreach (GameObject g in all) Kill(g);
            all.Clear(); destroyQueue.Clear(); coroutines.Clear(); invokes.Clear(); contacts.Clear();
            Exceptions.Clear(); OpenedUrls.Clear(); Log.Clear(); BuildScenes.Clear();
            Quits = 0; pendingScene = null; pressed = null; SceneLoaded = null; inFrame = false;
            Platform = RuntimePlatform.WindowsPlayer; Reachability = NetworkReachability.NotReachable;
            PlayerPrefs.prefs.Clear();
            Input.Clear();
            Time.time = 0; Time.deltaTime = 0; Time.frameCount = 0;
            Random.InitState(1);
            Application.loadedLevel = sceneIndex;
            Application.loadedLevelName = sceneName ?? "";
            Resetting?.Invoke();
            NewCamera();
        }

        static void NewCamera()
        {
            GameObject cam = new GameObject("Main Camera");
            cam.tag = "MainCamera";
            cam.transform.position = new Vector3(0, 0, -10);
            cam.AddComponent<Camera>();
        }

        /// <summary>A prefab that lives outside the scene: Find does not see it, Instantiate puts active copies into the scene.</summary>
        public static GameObject Template(string name)
        {
            GameObject g = new GameObject(name);
            g.template = true;
            return g;
        }

        public static void Run(float seconds)
        {
            int n = (int)Math.Ceiling(seconds / FrameTime - 1e-3);
            for (int i = 0; i < n; i++) Frame();
        }

        public static void Frames(int n) { for (int i = 0; i < n; i++) Frame(); }

        public static void Frame()
        {
            inFrame = true;
            Time.deltaTime = FrameTime;
            Time.time += FrameTime;
            Time.frameCount++;
            AwakeAll();
            StartAll();
            // FixedUpdate runs once per frame with the frame's deltaTime, and bodies move in that
            // same step, unlike the engine, which runs FixedUpdate at a fixed interval, zero or
            // more times per frame.
            foreach (MonoBehaviour b in Behaviours()) Call(b, "FixedUpdate", null, false);
            Physics.Step();
            Contacts();
            Mouse();
            StartAll();
            foreach (MonoBehaviour b in Behaviours()) if (b.started && !Dying(b)) Call(b, "Update", null, false);
            RunCoroutines();
            RunInvokes();
            foreach (AudioSource a in Components<AudioSource>()) a.Advance(FrameTime);
            Tick?.Invoke();
            EndOfFrame();
            Input.EndFrame();
            inFrame = false;
            if (pendingScene != null) LoadPending();
        }

        // ---- input ----
        public static void PointerDown(Vector3 screen) { Input.mouse = screen; Input.held = true; Input.down = true; }
        public static void PointerMove(Vector3 screen) { Input.mouse = screen; }
        public static void PointerUp() { Input.held = false; Input.up = true; }
        public static void KeyDown(KeyCode key) { Input.keys.Add(key); }
        public static void KeyUp(KeyCode key) { Input.keys.Remove(key); }
        public static void SetTouches(params Touch[] touches) { Input.touchList = touches; }

        /// <summary>The screen pixel under a world point, for pointer input given in world units.</summary>
        public static Vector3 ScreenOf(Vector3 world) { return Camera.main.WorldToScreenPoint(world); }

        /// <summary>Presses on a world point, runs a frame, releases and runs another.</summary>
        public static void Click(Vector3 world)
        {
            PointerDown(ScreenOf(world)); Frame();
            PointerUp(); Frame();
        }

        /// <summary>Presses on a world point, moves in steps to another, releasing there unless told not to.</summary>
        public static void Drag(Vector3 from, Vector3 to, int steps = 10, bool release = true)
        {
            PointerDown(ScreenOf(from)); Frame();
            for (int i = 1; i <= steps; i++) { PointerMove(ScreenOf(Vector3.LerpUnclamped(from, to, i / (float)steps))); Frame(); }
            if (release) { PointerUp(); Frame(); }
        }

        public static void PressKey(KeyCode key) { KeyDown(key); Frame(); KeyUp(key); }

        /// <summary>Sends a message to an object's behaviours, as a button, an animation event or the inspector would.</summary>
        public static void Send(GameObject target, string method, object arg = null)
        {
            bool was = inFrame;
            inFrame = true;
            target.SendMessage(method, arg);
            inFrame = was;
        }

        // ---- messages ----
        static readonly Dictionary<(Type, string, bool), MethodInfo> methods = new Dictionary<(Type, string, bool), MethodInfo>();

        // A message method of that name at any access level; with an argument, one that takes it is preferred.
        static MethodInfo Method(Type t, string name, bool withArg)
        {
            if (methods.TryGetValue((t, name, withArg), out MethodInfo m)) return m;
            for (Type k = t; m == null && k != null && k != typeof(MonoBehaviour); k = k.BaseType)
                m = k.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(x => x.Name == name && x.GetParameters().Length <= 1)
                    .OrderBy(x => x.GetParameters().Length == (withArg ? 1 : 0) ? 0 : 1).FirstOrDefault();
            return methods[(t, name, withArg)] = m;
        }

        internal static void Call(MonoBehaviour b, string name, object arg, bool withArg)
        {
            if (b.destroyed) return;
            MethodInfo m = Method(b.GetType(), name, withArg);
            if (m == null) return;
            ParameterInfo[] ps = m.GetParameters();
            if (withArg && ps.Length == 1 && arg == null && ps[0].ParameterType.IsValueType) arg = Activator.CreateInstance(ps[0].ParameterType);
            try
            {
                object r = m.Invoke(b, ps.Length == 0 ? null : new[] { arg });
                if (r is IEnumerator e) b.StartCoroutine(e);
            }
            catch (TargetInvocationException ex) { Record(ex.InnerException); }
            catch (ArgumentException ex) { Record(ex); }
        }

        internal static void Record(Exception ex)
        {
            Exceptions.Add(ex);
            Log.Add("Exception: " + ex);
        }

        static List<MonoBehaviour> Behaviours()
        {
            return SceneObjects.Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<MonoBehaviour>()).Where(b => b.enabled).ToList();
        }

        // A behaviour that Destroy has been called on gets no further Update, though it stays until the frame ends.
        static bool Dying(MonoBehaviour b)
        {
            return destroyQueue.Any(d => d.Value <= Time.time + 1e-4f && (ReferenceEquals(d.Key, b) || ReferenceEquals(d.Key, b.gameObject)));
        }

        static List<T> Components<T>() where T : Component
        {
            return SceneObjects.Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<T>()).ToList();
        }

        internal static void Awake(Component c)
        {
            if (c is MonoBehaviour b && !b.awoken)
            {
                b.awoken = true;
                Call(b, "Awake", null, false);
            }
        }

        internal static void AwakeTree(GameObject g)
        {
            foreach (Component c in g.components.ToList()) Awake(c);
            foreach (Transform t in g.transform.children.ToList()) if (t.gameObject.activeSelf) AwakeTree(t.gameObject);
        }

        static void AwakeAll()
        {
            foreach (GameObject g in SceneObjects)
                if (g.activeInHierarchy) foreach (Component c in g.components.ToList()) Awake(c);
        }

        static void StartAll()
        {
            foreach (MonoBehaviour b in Behaviours())
                if (b.awoken && !b.started && !b.destroyed)
                {
                    b.started = true;
                    Call(b, "Start", null, false);
                }
        }

        // ---- coroutines and invokes ----
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine c = new Coroutine { owner = owner, lastFrame = Time.frameCount };
            c.stack.Push(routine);
            coroutines.Add(c);
            Step(c);
            return c;
        }

        static void Step(Coroutine c)
        {
            while (c.stack.Count > 0)
            {
                IEnumerator top = c.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception ex) { Record(ex); c.stack.Clear(); break; }
                if (!more) { c.stack.Pop(); continue; }
                object cur = top.Current;
                if (cur is WaitForSeconds w) { c.resumeAt = Time.time + w.seconds; return; }
                if (cur is Coroutine other) { c.waitFor = other; return; }
                if (cur is IEnumerator nested) { c.stack.Push(nested); continue; }
                // Any other yielded value resumes on the next frame, unlike the engine, where for
                // example WaitForEndOfFrame resumes at the end of the same frame.
                return;
            }
            c.done = true;
            coroutines.Remove(c);
        }

        static void RunCoroutines()
        {
            foreach (Coroutine c in coroutines.ToList())
            {
                if (c.done || c.lastFrame == Time.frameCount) continue;
                if (!c.owner || !c.owner.gameObject.activeInHierarchy) { c.done = true; coroutines.Remove(c); continue; }
                if (c.waitFor != null && !c.waitFor.done) continue;
                if (Time.time + 1e-4f < c.resumeAt) continue;
                c.waitFor = null;
                c.lastFrame = Time.frameCount;
                Step(c);
            }
        }

        static void RunInvokes()
        {
            foreach (Timer t in invokes.ToList())
            {
                if (!t.owner) { invokes.Remove(t); continue; }
                if (!t.owner.gameObject.activeInHierarchy || Time.time + 1e-4f < t.due) continue;
                if (t.repeat > 0) t.due += t.repeat; else invokes.Remove(t);
                Call(t.owner, t.method, null, false);
            }
        }

        // ---- pointer ----
        static void Mouse()
        {
            if (Input.down)
            {
                // The pressed object gets only OnMouseDown, OnMouseDrag and OnMouseUp; the
                // engine's OnMouseEnter, OnMouseOver, OnMouseExit and OnMouseUpAsButton are not
                // sent here.
                pressed = Pick(Input.mouse);
                if (pressed) Message(pressed, "OnMouseDown", null);
            }
            else if (Input.held && pressed) Message(pressed, "OnMouseDrag", null);
            if (Input.up && pressed)
            {
                Message(pressed, "OnMouseUp", null);
                pressed = null;
            }
        }

        // Mouse and contact messages reach every script of the object, enabled or not, as in the engine.
        static void Message(GameObject g, string name, object arg)
        {
            foreach (MonoBehaviour b in g.GetComponents<MonoBehaviour>()) Call(b, name, arg, arg != null);
        }

        // The front-most active object whose enabled collider lies under the screen point.
        internal static GameObject Pick(Vector3 screen)
        {
            Camera cam = Camera.main;
            if (!cam) return null;
            Vector3 p = cam.ScreenToWorldPoint(screen);
            GameObject best = null;
            float bestZ = float.MaxValue;
            foreach (GameObject g in SceneObjects.Where(x => x.activeInHierarchy))
                foreach (Component c in g.components)
                {
                    Bounds b;
                    if (c is Collider c3 && c3.enabled) b = c3.bounds;
                    else if (c is Collider2D c2 && c2.enabled) b = c2.bounds;
                    else continue;
                    // Only x and y are tested against each box, and the one with the smallest near
                    // z wins, unlike the engine, which casts a ray from the camera against each
                    // collider's real shape.
                    if (b.ContainsXY(p) && b.min.z < bestZ) { bestZ = b.min.z; best = g; }
                }
            return best;
        }

        // ---- contacts ----
        static void Contacts()
        {
            var cols = SceneObjects.Where(g => g.activeInHierarchy).SelectMany(g => g.components)
                .Where(c => (c is Collider c3 && c3.enabled) || (c is Collider2D c2 && c2.enabled)).ToList();
            var now = new List<(Component, Component)>();
            var events = new List<Action>();
            for (int i = 0; i < cols.Count; i++)
                for (int j = i + 1; j < cols.Count; j++)
                {
                    Component a = cols[i], b = cols[j];
                    bool flat = a is Collider2D;
                    // Pairs are made from any two enabled colliders of the same kind on different
                    // objects, with no rigidbody needed, unlike the engine, which reports contacts
                    // only when at least one of the two has a body.
                    if (a.gameObject == b.gameObject || flat != b is Collider2D) continue;
                    Bounds ba = flat ? ((Collider2D)a).bounds : ((Collider)a).bounds;
                    Bounds bb = flat ? ((Collider2D)b).bounds : ((Collider)b).bounds;
                    if (!ba.Intersects(bb, flat)) continue;
                    now.Add((a, b));
                    bool trigger = flat ? ((Collider2D)a).isTrigger || ((Collider2D)b).isTrigger : ((Collider)a).isTrigger || ((Collider)b).isTrigger;
                    string phase = contacts.Any(p => ReferenceEquals(p.Item1, a) && ReferenceEquals(p.Item2, b)) ? "Stay" : "Enter";
                    events.Add(() => Touch(a, b, trigger, phase));
                }
            foreach (var p in contacts)
                if (p.Item1 && p.Item2 && !now.Any(q => ReferenceEquals(q.Item1, p.Item1) && ReferenceEquals(q.Item2, p.Item2)))
                    events.Add(() => Touch(p.Item1, p.Item2, true, "Exit"));
            contacts = now;
            foreach (Action e in events) e();
        }

        static void Touch(Component a, Component b, bool trigger, string phase)
        {
            bool flat = a is Collider2D;
            string suffix = flat ? "2D" : "";
            if (trigger)
            {
                Message(a.gameObject, "OnTrigger" + phase + suffix, b);
                Message(b.gameObject, "OnTrigger" + phase + suffix, a);
            }
            else if (phase == "Enter")
            {
                Message(a.gameObject, "OnCollisionEnter" + suffix, flat ? (object)new Collision2D(b.gameObject) : new Collision(b.gameObject));
                Message(b.gameObject, "OnCollisionEnter" + suffix, flat ? (object)new Collision2D(a.gameObject) : new Collision(a.gameObject));
            }
        }

        // ---- instantiate and destroy ----
        internal static T Clone<T>(T original, Vector3? position, Quaternion? rotation) where T : Object
        {
            GameObject src = original as GameObject ?? (original as Component)?.gameObject;
            if (src == null) return original;
            var map = new Dictionary<object, object>();
            GameObject copy = CopyTree(src, null, map);
            if (src.name != null) copy.name = src.name + "(Clone)";
            copy.transform.position = position ?? src.transform.position;
            copy.transform.rotation = rotation ?? src.transform.rotation;
            copy.transform.localScale = src.transform.lossyScale;
            foreach (var pair in map.ToList()) if (pair.Key is Component c && !(c is Transform)) CopyFields(c, (Component)pair.Value, map);
            if (inFrame && copy.activeInHierarchy) AwakeTree(copy);
            return original is GameObject ? (T)(object)copy : (T)map[original];
        }

        static GameObject CopyTree(GameObject src, Transform parent, Dictionary<object, object> map)
        {
            GameObject g = new GameObject(src.name) { tagName = src.tagName, activeSelf = src.activeSelf };
            map[src] = g;
            map[src.transform] = g.transform;
            g.transform.SetParentLocal(parent);
            g.transform.localPosition = src.transform.localPosition;
            g.transform.localRotation = src.transform.localRotation;
            g.transform.localScale = src.transform.localScale;
            foreach (Component c in src.components.Where(c => !(c is Transform) && !c.destroyed))
            {
                Component n = (Component)Activator.CreateInstance(c.GetType(), true);
                n.go = g;
                g.components.Add(n);
                map[c] = n;
            }
            foreach (Transform t in src.transform.children.Where(t => !t.destroyed).ToList()) CopyTree(t.gameObject, g.transform, map);
            return g;
        }

        static void CopyFields(Component from, Component to, Dictionary<object, object> map)
        {
            for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // Every instance field not marked NonSerialized is copied, private ones
                    // included, unlike the engine, which copies only the fields it serializes.
                    if (f.IsNotSerialized) continue;
                    object v = f.GetValue(from);
                    if (v != null && map.TryGetValue(v, out object m)) v = m;
                    else if (v is Array a && !(v is string)) v = a.Clone();
                    f.SetValue(to, v);
                }
        }

        internal static void DestroyNow(Object obj)
        {
            if (!obj) return;
            if (obj is GameObject g)
            {
                Ending(g);
                g.transform.SetParentLocal(null);
                Kill(g);
            }
            else if (obj is Transform t) DestroyNow(t.gameObject);
            else if (obj is Component c)
            {
                if (c is MonoBehaviour b && b.awoken) Call(b, "OnDestroy", null, false);
                c.destroyed = true; c.go.components.Remove(c);
            }
            else obj.destroyed = true;
        }

        // Each script of a destroyed object that has been active gets OnDestroy, children too.
        static void Ending(GameObject g)
        {
            foreach (MonoBehaviour b in g.GetComponents<MonoBehaviour>()) if (b.awoken) Call(b, "OnDestroy", null, false);
            foreach (Transform t in g.transform.children.ToList()) Ending(t.gameObject);
        }

        static void Kill(GameObject g)
        {
            g.destroyed = true;
            foreach (Component c in g.components) c.destroyed = true;
            foreach (Transform t in g.transform.children.ToList()) Kill(t.gameObject);
        }

        static void EndOfFrame()
        {
            foreach (var d in destroyQueue.ToList())
                if (d.Value <= Time.time + 1e-4f)
                {
                    destroyQueue.Remove(d);
                    DestroyNow(d.Key);
                }
            all.RemoveAll(g => g.destroyed);
        }

        // ---- scenes ----
        internal static void RequestScene(object scene) { pendingScene = scene; }

        static void LoadPending()
        {
            object scene = pendingScene;
            pendingScene = null;
            int index = scene is int i ? i : BuildScenes.IndexOf((string)scene);
            string name = scene as string ?? (index >= 0 && index < BuildScenes.Count ? BuildScenes[index] : "");
            foreach (GameObject g in all.Where(g => g.inScene && g.transform.parent == null && !g.keep).ToList()) DestroyNow(g);
            all.RemoveAll(g => g.destroyed);
            coroutines.RemoveAll(c => !c.owner);
            invokes.RemoveAll(t => !t.owner);
            contacts.Clear();
            pressed = null;
            Application.loadedLevel = index;
            Application.loadedLevelName = name;
            NewCamera();
            SceneLoaded?.Invoke(index, name);
        }
    }
}
