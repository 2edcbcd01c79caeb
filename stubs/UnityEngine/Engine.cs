// Stand-in for the Unity player loop, for the host and the tests only: scenes, frames, coroutines,
// 2D physics, visibility and the input that the host feeds in. Not part of Unity's API.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        class Coroutine
        {
            public MonoBehaviour owner;
            public IEnumerator routine;
            public bool stopped, endOfFrame;
            public int resumeFrame;
            public double resumeTime;
        }

        internal static int lastId, building;
        internal static bool dirty;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly Dictionary<string, List<GameObject>> byName = new Dictionary<string, List<GameObject>>();
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<Collider2D> colliders = new List<Collider2D>();
        static readonly List<Rigidbody2D> bodies = new List<Rigidbody2D>();
        static readonly List<Renderer> renderers = new List<Renderer>();
        internal static readonly List<Camera> cameras = new List<Camera>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly Dictionary<(Type, string), (MethodInfo method, bool takesArgument)> messages = new Dictionary<(Type, string), (MethodInfo, bool)>();
        static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        static HashSet<long> touching = new HashSet<long>();
        static readonly HashSet<KeyCode> keysPressed = new HashSet<KeyCode>(), keysDown = new HashSet<KeyCode>();
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        static int frame, pendingScene = -1;
        static bool inEndOfFrame, mouseWasHeld;
        internal static int activeScene = -1;
        internal static double now;
        internal static bool mouseHeld, mouseDown;
        internal static Vector3 mousePosition;

        /// <summary>Set by Application.Quit; the host ends when it sees it.</summary>
        public static bool Quit;

        /// <summary>Registers a scene builder; the build index is the order added (a name added again is replaced).</summary>
        public static void AddScene(string name, Action build)
        {
            int index = scenes.FindIndex(s => s.name == name);
            if (index < 0) scenes.Add((name, build));
            else scenes[index] = (name, build);
        }

        internal static int SceneIndex(string name)
        {
            int index = scenes.FindIndex(s => s.name == name);
            if (index < 0) throw new ArgumentException("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
            return index;
        }

        internal static string SceneName(int index) { return index < 0 ? "" : scenes[index].name; }

        internal static void LoadScene(int index)
        {
            if (index < 0 || index >= scenes.Count) throw new ArgumentException("Scene with build index " + index + " couldn't be loaded");
            pendingScene = index;
        }

        public static void PressKey(KeyCode key) { keysPressed.Add(key); }

        public static void SetMouse(Vector3 screenPosition, bool down)
        {
            mousePosition = screenPosition;
            mouseHeld = down;
        }

        public static void SetAxis(string name, float value) { axes[name] = value; }

        internal static float Axis(string name) { return axes.TryGetValue(name, out var v) ? v : 0; }

        internal static bool KeyDown(KeyCode key) { return keysDown.Contains(key); }

        /// <summary>A fresh start of the app: every object destroyed, time, input and a pending load cleared; PlayerPrefs stay.</summary>
        public static void Reset()
        {
            foreach (var go in objects.ToArray()) go.DestroyTree();
            Compact();
            coroutines.Clear();
            touching.Clear();
            keysPressed.Clear();
            keysDown.Clear();
            axes.Clear();
            mouseHeld = mouseWasHeld = mouseDown = false;
            mousePosition = new Vector3(0, 0, 0);
            frame = 0;
            now = 0;
            Time.timeScale = 1;
            pendingScene = activeScene = -1;
            Quit = false;
            Social.localUser.authenticated = false;
        }

        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds * 60); i > 0 && !Quit; i--) Frame();
        }

        /// <summary>One frame of 1/60 s.</summary>
        public static void Frame()
        {
            Compact();
            frame++;
            now += Time.deltaTime;
            keysDown.Clear();
            keysDown.UnionWith(keysPressed);
            keysPressed.Clear();
            mouseDown = mouseHeld && !mouseWasHeld;

            foreach (var b in behaviours.ToArray())
                if (b.live && !b.started)
                {
                    b.started = true;
                    Send(b, "Start");
                }
            // FixedUpdate and the physics step run exactly once per frame, using the frame's 1/60
            // s, unlike Unity, which runs them on its own fixed timestep, zero or more times a
            // frame.
            if (Time.timeScale > 0)
            {
                foreach (var b in behaviours.ToArray())
                    if (b.live && b.started) Send(b, "FixedUpdate");
                Physics();
            }
            foreach (var b in behaviours.ToArray())
                if (b.live && b.started) Send(b, "Update");
            RunCoroutines();
            Visibility();
            inEndOfFrame = true;
            RunCoroutines();
            inEndOfFrame = false;
            if (pendingScene >= 0) Load();
            mouseWasHeld = mouseHeld;
        }

        static void Load()
        {
            int index = pendingScene;
            pendingScene = -1;
            foreach (var go in objects.ToArray())
                if (go.transform.parent == null && !go.kept) go.DestroyTree();
            Compact();
            activeScene = index;
            int first = lastId;
            building++;
            try { scenes[index].build(); }
            finally { building--; }
            Refresh(objects.Where(go => go.id > first).ToArray());
            foreach (var b in behaviours.ToArray())
                if (b.live) Send(b, "OnLevelWasLoaded", index);
        }

        static void Compact()
        {
            if (!dirty) return;
            dirty = false;
            objects.RemoveAll(o => o.destroyed);
            behaviours.RemoveAll(o => o.destroyed);
            colliders.RemoveAll(o => o.destroyed);
            bodies.RemoveAll(o => o.destroyed);
            renderers.RemoveAll(o => o.destroyed);
            cameras.RemoveAll(o => o.destroyed);
        }

        internal static void Register(Component c)
        {
            if (c is MonoBehaviour m) behaviours.Add(m);
            if (c is Collider2D col) colliders.Add(col);
            if (c is Rigidbody2D body) bodies.Add(body);
            if (c is Renderer r) renderers.Add(r);
            if (c is Camera cam) cameras.Add(cam);
        }

        internal static void Index(GameObject go)
        {
            if (go.name == null) return;
            if (!byName.TryGetValue(go.name, out var list)) byName[go.name] = list = new List<GameObject>();
            int at = list.Count;
            while (at > 0 && list[at - 1].id > go.id) at--;
            list.Insert(at, go);
        }

        internal static void Unindex(GameObject go)
        {
            if (go.name != null && byName.TryGetValue(go.name, out var list)) list.Remove(go);
        }

        /// <summary>Refresh for each behaviour of these objects, in order.</summary>
        internal static void Refresh(IEnumerable<GameObject> gameObjects)
        {
            foreach (var go in gameObjects)
                foreach (var c in go.components.ToArray())
                    if (c is MonoBehaviour m) Refresh(m);
        }

        /// <summary>Brings a behaviour's messages in line with its state: Awake, OnEnable or OnDisable.</summary>
        internal static void Refresh(MonoBehaviour b)
        {
            if (building > 0) return;
            GameObject go = b.go;
            bool active = !b.destroyed && go.activeInHierarchy;
            if (active && !b.awoken)
            {
                b.awoken = true;
                Send(b, "Awake");
                active = !b.destroyed && go.activeInHierarchy;
            }
            bool live = active && b.enabled;
            if (live == b.live) return;
            b.live = live;
            Send(b, live ? "OnEnable" : "OnDisable");
        }

        /// <summary>An object went inactive: its coroutines stop and its renderers are out of view.</summary>
        internal static void Sleep(GameObject go)
        {
            foreach (var co in coroutines)
                if (co.owner.go == go) co.stopped = true;
            foreach (var c in go.components)
                if (c is Renderer r) r.seen = false;
        }

        internal static void Send(MonoBehaviour b, string message, params object[] args)
        {
            var key = (b.GetType(), message);
            if (!messages.TryGetValue(key, out var found))
            {
                MethodInfo m = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                messages[key] = found = (m, m != null && m.GetParameters().Length > 0);
            }
            if (found.method == null) return;
            try { found.method.Invoke(b, found.takesArgument ? args : null); }
            catch (TargetInvocationException e) { LogException(e.InnerException); }
        }

        static void SendAll(GameObject go, string message, object arg)
        {
            foreach (var c in go.components.ToArray())
                if (c is MonoBehaviour m && m.awoken && !m.destroyed) Send(m, message, arg);
        }

        internal static void LogException(Exception e)
        {
            Console.Error.WriteLine(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace?.Split('\n').FirstOrDefault()?.Trim());
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var co = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(co);
            Step(co);
        }

        static void Step(Coroutine co)
        {
            bool more;
            try { more = co.routine.MoveNext(); }
            catch (Exception e) { LogException(e); more = false; }
            if (!more || co.stopped)
            {
                co.stopped = true;
                return;
            }
            object wait = co.routine.Current;
            co.endOfFrame = wait is WaitForEndOfFrame;
            co.resumeFrame = co.endOfFrame && !inEndOfFrame ? frame : frame + 1;
            co.resumeTime = wait is WaitForSeconds w ? now + w.seconds : 0;
        }

        static void RunCoroutines()
        {
            foreach (var co in coroutines.ToArray())
                if (!co.stopped && co.endOfFrame == inEndOfFrame && frame >= co.resumeFrame && now + 1e-6 >= co.resumeTime)
                    Step(co);
            coroutines.RemoveAll(co => co.stopped);
        }

        /// <summary>
        /// Unlike Unity, no gravity is applied, and every enabled collider acts as a trigger with
        /// an axis-aligned box from its renderer's bounds (1 by 1 without one), whatever its shape;
        /// neither a Rigidbody2D nor isTrigger is needed for the message.
        /// </summary>
        static void Physics()
        {
            float dt = Time.deltaTime;
            foreach (var body in bodies.ToArray())
            {
                if (body.destroyed || !body.go.activeInHierarchy) continue;
                if (!body.isKinematic) body.velocity = body.velocity + body.force * dt;
                body.force = new Vector2(0, 0);
                body.transform.position = body.transform.position + (Vector3)(body.velocity * dt);
            }
            var live = colliders.Where(c => !c.destroyed && c.enabled && c.go.activeInHierarchy).ToArray();
            var boxes = live.Select(c => (c.GetComponent<Renderer>()?.bounds ?? new Bounds(c.transform.position, new Vector3(1, 1, 0)))).ToArray();
            var overlapping = new HashSet<long>();
            var entered = new List<(Collider2D, Collider2D)>();
            for (int i = 0; i < live.Length; i++)
                for (int j = i + 1; j < live.Length; j++)
                {
                    Vector3 d = boxes[i].center - boxes[j].center, reach = boxes[i].extents + boxes[j].extents;
                    if (Math.Abs(d.x) >= reach.x || Math.Abs(d.y) >= reach.y) continue;
                    long key = (long)live[i].id << 32 | (uint)live[j].id;
                    overlapping.Add(key);
                    if (!touching.Contains(key)) entered.Add((live[i], live[j]));
                }
            touching = overlapping;
            // Only OnTriggerEnter2D is sent, on the first frame of an overlap; Unity's
            // OnTriggerStay2D and OnTriggerExit2D never come.
            foreach (var (a, b) in entered)
            {
                if (Touchable(a) && Touchable(b)) SendAll(a.go, "OnTriggerEnter2D", b);
                if (Touchable(a) && Touchable(b)) SendAll(b.go, "OnTriggerEnter2D", a);
            }
        }

        static bool Touchable(Collider2D c) { return !c.destroyed && c.enabled && c.go.activeInHierarchy; }

        /// <summary>
        /// Only the main camera counts, and OnBecameVisible is the only message; OnBecameInvisible,
        /// which Unity sends when a renderer leaves every camera's view, is never sent.
        /// </summary>
        static void Visibility()
        {
            Camera cam = Camera.main;
            if (cam == null) return;
            Plane[] planes = GeometryUtility.CalculateFrustumPlanes(cam);
            foreach (var r in renderers.ToArray())
            {
                if (r.destroyed || !r.go.activeInHierarchy) continue;
                bool seen = GeometryUtility.TestPlanesAABB(planes, r.bounds);
                if (seen && !r.seen)
                {
                    r.seen = true;
                    SendAll(r.go, "OnBecameVisible", null);
                }
                else r.seen = seen;
            }
        }
    }
}
