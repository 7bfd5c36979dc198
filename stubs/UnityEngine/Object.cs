// Stand-in for the Unity engine's objects: Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform and RectTransform. Only the members the scripts and the example call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        static bool IsNull(Object o) => ReferenceEquals(o, null) || o.destroyed;

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b) => IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !IsNull(o);
        public override bool Equals(object o) => ReferenceEquals(this, o);
        public override int GetHashCode() => base.GetHashCode();

        /// <summary>Destroys a game object with its children and components.</summary>
        public static void Destroy(Object obj)
        {
            // Unlike Unity, which also takes a single component and waits until the end of the
            // frame, this stub accepts only game objects (a component fails the cast) and destroys
            // them at once.
            var go = (GameObject)obj;
            foreach (var child in go.transform.children.ToArray())
                Destroy(child.gameObject);
            foreach (var comp in go.components)
                comp.destroyed = true;
            go.destroyed = true;
            go.transform.parent?.children.Remove(go.transform);
            Engine.objects.Remove(go);
        }

        // There is one scene, so nothing is unloaded.
        public static void DontDestroyOnLoad(Object target) { }

        public static T[] FindObjectsOfType<T>(bool includeInactive) where T : Object =>
            Engine.objects.Where(go => includeInactive || go.activeInHierarchy)
                .SelectMany(go => go.components.OfType<T>()).ToArray();

        public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>(false).FirstOrDefault();
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform;
        internal readonly List<Component> components = new List<Component>();
        bool active = true;

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            Engine.objects.Add(this);
            AddComponent(components.Contains(typeof(RectTransform)) ? typeof(RectTransform) : typeof(Transform));
            foreach (var type in components.Where(t => !typeof(Transform).IsAssignableFrom(t)))
                AddComponent(type);
        }

        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public bool CompareTag(string tag) => this.tag == tag;

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            // The name is copied once here, unlike Unity, where a component's name is always its
            // game object's current name.
            c.name = name;
            components.Add(c);
            transform ??= c as Transform;
            if (Engine.loaded && activeInHierarchy && c is MonoBehaviour mb)
                Engine.Wake(mb);
            return c;
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public void SetActive(bool value)
        {
            if (active == value)
                return;
            bool was = activeInHierarchy;
            active = value;
            if (was != activeInHierarchy)
                Engine.Activated(this, value);
        }

        /// <summary>The active object whose path ends with "A/B"; null when there is none.</summary>
        public static GameObject Find(string path)
        {
            var names = path.Split('/');
            foreach (var go in Engine.objects.Where(o => o.activeInHierarchy))
            {
                int i = names.Length - 1;
                for (var t = go.transform; i >= 0 && t != null && t.gameObject.name == names[i]; t = t.parent)
                    i--;
                if (i < 0)
                    return go;
            }
            return null;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// This is a plain field in this stub, so setting it calls nothing, whereas Unity runs
        /// OnEnable or OnDisable on the script.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        /// <summary>Calls the named method, private ones too, after delay seconds of scaled time.</summary>
        public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Time.time + time));

        public void StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
    }

    /// <summary>
    /// World position is the parent's position plus the local one; rotation and scale are not
    /// part of that sum.
    /// </summary>
    public class Transform : Component
    {
        public Vector3 localPosition;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);
        internal readonly List<Transform> children = new List<Transform>();

        public Transform parent { get; private set; }

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        public Vector3 up
        {
            get
            {
                var q = rotation;
                // The all-zero quaternion is taken as the identity.
                if (q.x == 0 && q.y == 0 && q.z == 0 && q.w == 0)
                    return Vector3.up;
                return new Vector3(2 * (q.x * q.y - q.w * q.z), 1 - 2 * (q.x * q.x + q.z * q.z), 2 * (q.y * q.z + q.w * q.x));
            }
        }

        /// <summary>Moves this transform under another, keeping its local position.</summary>
        public void SetParent(Transform p)
        {
            // Unity's one-argument SetParent keeps the world position; this stub keeps the local
            // position instead.
            parent?.children.Remove(this);
            parent = p;
            p?.children.Add(this);
        }
    }

    public class RectTransform : Transform
    {
    }
}
