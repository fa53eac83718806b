// Stand-in for the Unity engine's object model (Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform): only what the game's scripts and the example call. A destroyed
// object equals null, as in Unity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Every Object compares to null through Dead, and a component also counts as dead once its
    /// game object is destroyed. GetComponent skips components marked destroyed. A GameObject made
    /// by the public constructor gets a Transform and registers with Engine. A prefab gets a
    /// Transform but is not registered. Instantiate copies a source, points public script fields
    /// that referred into it at the copies, and then registers the copy.
    /// </summary>
    public class HideInInspector : Attribute { }

    public class Object
    {
        internal bool destroyed;
        string objectName;
        public virtual string name { get { return objectName; } set { objectName = value; } }

        internal virtual bool Dead { get { return destroyed; } }
        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.Dead; }

        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            return an || bn ? an && bn : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !IsNull(o); }
        public override bool Equals(object o) { return o is Object other ? this == other : ReferenceEquals(o, null) && Dead; }
        public override int GetHashCode() { return base.GetHashCode(); }
        public override string ToString() { return name; }

        public static void Destroy(Object obj) { Destroy(obj, 0f); }
        public static void Destroy(Object obj, float t)
        {
            if (!IsNull(obj)) Engine.ScheduleDestroy(obj, t);
        }

        public static Object Instantiate(Object original) { return Clone(original, null, null); }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Clone(original, position, rotation); }

        // Copies the object, its tag and each component; a script gets a new instance (private
        // fields keep their initial values) with the source's public fields, references to the
        // source object pointing at the copy. Awake runs at once, Start before the first Update.
        static Object Clone(Object original, Vector3? position, Quaternion? rotation)
        {
            GameObject src = original as GameObject ?? ((Component)original).gameObject;
            GameObject go = new GameObject(src.name + "(Clone)", null);
            go.tag = src.tag;
            var map = new Dictionary<object, object> { { src, go } };
            foreach (Component c in src.components)
            {
                Component copy = c is MonoBehaviour ? (Component)Activator.CreateInstance(c.GetType()) : c.CloneBuiltin();
                copy.gameObject = go;
                go.components.Add(copy);
                map[c] = copy;
            }
            foreach (Component c in src.components)
            {
                if (!(c is MonoBehaviour)) continue;
                foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
                {
                    object v = f.GetValue(c);
                    if (v != null && map.TryGetValue(v, out object mapped)) v = mapped;
                    else if (v is IList && f.FieldType.IsGenericType) v = Activator.CreateInstance(f.FieldType, v);
                    f.SetValue(map[c], v);
                }
            }
            if (position.HasValue) go.transform.position = position.Value;
            if (rotation.HasValue) go.transform.rotation = rotation.Value;
            Engine.Add(go, true);
            return (Object)map[original];
        }
    }

    public sealed class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal bool prefab;
        public string tag = "Untagged";

        public GameObject(string name) : this(name, null) { AddComponent<Transform>(); Engine.Add(this, false); }
        // An object outside the scene, with no components yet.
        internal GameObject(string name, object unregistered) { this.name = name; }

        /// <summary>Host: an object kept outside the scene, to be instantiated.</summary>
        public static GameObject Prefab(string name)
        {
            var g = new GameObject(name, null) { prefab = true };
            g.AddComponent<Transform>();
            return g;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            c.gameObject = this;
            // Unity's serializer gives a script empty lists and styles; styles are named after
            // their fields, as the Inspector shows them.
            foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                if (f.GetValue(c) != null) continue;
                if (f.FieldType == typeof(GUIStyle)) f.SetValue(c, new GUIStyle { name = f.Name });
                else if (f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(c, Activator.CreateInstance(f.FieldType));
            }
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() where T : class
        {
            foreach (Component c in components) if (c is T t && !c.destroyed) return t;
            return null;
        }

        public Transform transform { get { return GetComponent<Transform>(); } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
        public Collider collider { get { return GetComponent<Collider>(); } }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }

        public static GameObject Find(string name) { return Engine.Live().Find(g => g.name == name); }
        public static GameObject FindGameObjectWithTag(string tag) { return Engine.Live().Find(g => g.tag == tag); }
        public static GameObject[] FindGameObjectsWithTag(string tag) { return Engine.Live().FindAll(g => g.tag == tag).ToArray(); }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        internal override bool Dead { get { return destroyed || gameObject.destroyed; } }
        internal virtual Component CloneBuiltin() { return (Component)MemberwiseClone(); }

        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
        public Transform transform { get { return gameObject.transform; } }
        public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public Collider collider { get { return GetComponent<Collider>(); } }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }
        public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }
        public GUIText guiText { get { return GetComponent<GUIText>(); } }
        public Camera camera { get { return GetComponent<Camera>(); } }
    }

    public class Behaviour : Component { }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        public void StartCoroutine(IEnumerator routine) { Engine.StartCoroutine(this, routine); }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);
        /// <summary>
        /// Transform here has no parent, so lossyScale is simply localScale; in Unity it also takes
        /// in the parents' scales.
        /// </summary>
        public Vector3 lossyScale { get { return localScale; } }
        public void Rotate(Vector3 eulerDegrees) { rotation = rotation * Quaternion.Euler(eulerDegrees); }

        // The box of a unit cube scaled by localScale and turned by rotation, around position.
        internal Bounds Box()
        {
            Vector3 ax = rotation * new Vector3(localScale.x / 2, 0, 0);
            Vector3 ay = rotation * new Vector3(0, localScale.y / 2, 0);
            Vector3 az = rotation * new Vector3(0, 0, localScale.z / 2);
            return new Bounds(position, new Vector3(
                Math.Abs(ax.x) + Math.Abs(ay.x) + Math.Abs(az.x),
                Math.Abs(ax.y) + Math.Abs(ay.y) + Math.Abs(az.y),
                Math.Abs(ax.z) + Math.Abs(ay.z) + Math.Abs(az.z)));
        }
    }
}
