// Stand-in for the Unity engine (UnityEngine): Object, GameObject, the component base classes and
// Transform, with the life cycle the scripts rely on. Not the engine; see README.md.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Object identity, destruction, cloning and lookup, the GameObject hierarchy with its
    /// activation, and the component classes, all registering with Engine, which drives their life
    /// cycle.
    /// </summary>
    public class Object
    {
        [NonSerialized] internal readonly int id = ++Engine.lastId;
        [NonSerialized] internal bool destroyed;
        [NonSerialized] string objectName;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        internal virtual bool Alive { get { return !destroyed; } }

        // A destroyed object equals null, as in Unity.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = (object)a == null || !a.Alive, bNull = (object)b == null || !b.Alive;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return o != null; }
        public override bool Equals(object other) { return base.Equals(other); }
        public override int GetHashCode() { return base.GetHashCode(); }

        /// <summary>
        /// Destruction is immediate and applies only to a GameObject; passing a component does
        /// nothing, unlike Unity, which removes the component and defers either removal to the end
        /// of the frame.
        /// </summary>
        public static void Destroy(Object obj) { (obj as GameObject)?.DestroyTree(); }

        /// <summary>
        /// A component argument throws an InvalidCastException here, while Unity accepts it and
        /// keeps that component's GameObject.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) { ((GameObject)target).kept = true; }

        /// <summary>Deep copy of the object's tree; references into the tree point at the copy.</summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            // Every instance field not marked NonSerialized is copied below, private ones
            // included, whereas Unity's Instantiate carries over only serialized fields, so there
            // private fields without SerializeField start at their defaults.
            GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
            var map = new Dictionary<Object, Object>();
            Engine.building++;
            try
            {
                Copy(source, null, map);
                foreach (var pair in map.ToArray())
                    if (pair.Key is Component c)
                        for (Type t = c.GetType(); t != typeof(Object); t = t.BaseType)
                            foreach (var f in t.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly))
                                if (!f.IsNotSerialized)
                                    f.SetValue(pair.Value, Remap(f.GetValue(c), map));
            }
            finally { Engine.building--; }
            var copy = (GameObject)map[source];
            Engine.Refresh(copy.Tree());
            return (T)map[original];
        }

        static void Copy(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name) { tag = source.tag };
            copy.active = source.active;
            map[source] = copy;
            map[source.transform] = copy.transform;
            if (parent != null) copy.transform.SetParent(parent);
            foreach (var c in source.components)
                if (!(c is Transform))
                    map[c] = copy.Attach((Component)Activator.CreateInstance(c.GetType(), true));
            foreach (var child in source.transform.children)
                Copy(child.gameObject, copy.transform, map);
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o && map.TryGetValue(o, out var copy)) return copy;
            if (value is Array a && typeof(Object).IsAssignableFrom(a.GetType().GetElementType()))
            {
                var b = (Array)a.Clone();
                for (int i = 0; i < b.Length; i++) b.SetValue(Remap(b.GetValue(i), map), i);
                return b;
            }
            return value;
        }

        public static Object FindObjectOfType(Type type) { return FindObjectOfType(type, false); }

        /// <summary>The components of that type on active objects, in creation order.</summary>
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return Engine.objects.Where(go => go.activeInHierarchy).SelectMany(go => go.components.OfType<T>()).ToArray();
        }

        public static Object FindObjectOfType(Type type, bool includeInactive)
        {
            foreach (var go in Engine.objects)
                if (!go.destroyed && (includeInactive || go.activeInHierarchy))
                    foreach (var c in go.components)
                        if (type.IsInstanceOfType(c)) return c;
            return null;
        }
    }

    public sealed class GameObject : Object
    {
        [NonSerialized] internal readonly List<Component> components = new List<Component>();
        [NonSerialized] internal bool active = true, kept;
        public string tag = "Untagged";
        public Transform transform { get; }

        public GameObject(string name)
        {
            Engine.objects.Add(this);
            this.name = name;
            transform = Attach(new Transform());
        }

        public override string name
        {
            get { return base.name; }
            set { Engine.Unindex(this); base.name = value; Engine.Index(this); }
        }

        public bool activeSelf { get { return active; } }

        public bool activeInHierarchy
        {
            get { return !destroyed && active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = Attach(new T());
            if (c is MonoBehaviour m) Engine.Refresh(m);
            return c;
        }

        internal T Attach<T>(T c) where T : Component
        {
            c.go = this;
            components.Add(c);
            Engine.Register(c);
            return c;
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (var c in components)
                if (c is T t) return t;
            return null;
        }

        /// <summary>This object and all below it, parents first.</summary>
        internal IEnumerable<GameObject> Tree()
        {
            yield return this;
            foreach (var child in transform.children.ToArray())
                foreach (var g in child.gameObject.Tree())
                    yield return g;
        }

        public void SetActive(bool value)
        {
            if (active == value || destroyed) return;
            active = value;
            if (Engine.building > 0) return;
            GameObject[] tree = Tree().ToArray();
            if (!value)
                foreach (var g in tree) Engine.Sleep(g);
            Engine.Refresh(tree);
        }

        internal void DestroyTree()
        {
            if (destroyed) return;
            transform.SetParent(null);
            GameObject[] tree = Tree().ToArray();
            foreach (var g in tree) g.active = false;
            Engine.Refresh(tree);
            foreach (var g in tree)
            {
                Engine.Sleep(g);
                g.destroyed = true;
                foreach (var c in g.components) c.destroyed = true;
                Engine.Unindex(g);
            }
            Engine.dirty = true;
        }

        /// <summary>Active objects only; "a/b/c" is a c whose parent is b whose parent is a.</summary>
        public static GameObject Find(string path)
        {
            string[] names = path.Split('/');
            if (!Engine.byName.TryGetValue(names[names.Length - 1], out var list)) return null;
            foreach (var go in list)
            {
                if (!go.activeInHierarchy) continue;
                Transform t = go.transform;
                int i = names.Length - 2;
                for (; i >= 0; i--)
                {
                    t = t.parent;
                    if (t == null || t.name != names[i]) break;
                }
                if (i < 0) return go;
            }
            return null;
        }

        public static GameObject FindWithTag(string tag)
        {
            // A tag that is not defined gives null here, unlike Unity, which throws.
            return Engine.objects.FirstOrDefault(go => go.tag == tag && go.activeInHierarchy);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Engine.objects.Where(go => go.tag == tag && go.activeInHierarchy).ToArray();
        }
    }

    public class Component : Object
    {
        [NonSerialized] internal GameObject go;
        public GameObject gameObject { get { return go; } }
        public Transform transform { get { return go.transform; } }
        public string tag { get { return go.tag; } }
        public override string name { get { return go.name; } set { go.name = value; } }
        internal override bool Alive { get { return !destroyed && !go.destroyed; } }
        public T GetComponent<T>() where T : Component { return go.GetComponent<T>(); }
    }

    public class Behaviour : Component
    {
        bool on = true;

        /// <summary>Setting the value it already has does nothing.</summary>
        public bool enabled
        {
            get { return on; }
            set
            {
                if (on == value) return;
                on = value;
                if (this is MonoBehaviour m) Engine.Refresh(m);
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool awoken, live, started;

        /// <summary>Runs the named method of this behaviour at once to its first yield.</summary>
        public void StartCoroutine(string methodName)
        {
            if (!gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine '" + methodName + "' couldn't be started because the game object '" + name + "' is inactive!");
                return;
            }
            var method = GetType().GetMethod(methodName, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
            Engine.StartCoroutine(this, (System.Collections.IEnumerator)method.Invoke(this, null));
        }

        public static void print(object message) { Debug.Log(message); }
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);
        [field: NonSerialized] public Transform parent { get; private set; }
        [NonSerialized] internal readonly List<Transform> children = new List<Transform>();

        /// <summary>The parent's position plus localPosition; parents' rotation and scale are not applied.</summary>
        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : value - parent.position; }
        }

        public Vector3 forward { get { return rotation * new Vector3(0, 0, 1); } }

        public void Translate(Vector3 translation) { position = position + rotation * translation; }

        public Transform GetChild(int index) { return children[index]; }

        public int childCount { get { return children.Count; } }

        /// <summary>Keeps the world position.</summary>
        public void SetParent(Transform newParent)
        {
            Vector3 world = position;
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
            position = world;
        }
    }
}
