// Stand-in for UnityEngine.Object, GameObject, Component, Transform, Behaviour and MonoBehaviour
// (Unity is not rebuilt here): objects live in the engine's scene list, a destroyed object
// compares equal to null, and Instantiate copies a hierarchy with its references remapped.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string objectName;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }

        public static bool operator ==(Object x, Object y)
        {
            if (IsNull(x) || IsNull(y)) return IsNull(x) && IsNull(y);
            return ReferenceEquals(x, y);
        }

        public static bool operator !=(Object x, Object y) { return !(x == y); }

        public static implicit operator bool(Object exists) { return !IsNull(exists); }

        public override bool Equals(object other) { return other is Object o ? this == o : other == null && IsNull(this); }

        public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }

        public override string ToString() { return name; }

        public static T Instantiate<T>(T original) where T : Object { return Engine.Instantiate(original); }

        public static void Destroy(Object obj) { Engine.Destroy(obj); }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;
        internal bool isAsset;
        public string tag { get; set; } = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            // Every GameObject here starts with a RectTransform as its first component, which
            // transform casts to; in Unity a plain GameObject gets a Transform, and only UI
            // objects get a RectTransform.
            components.Add(new RectTransform { gameObject = this });
            Engine.Register(this);
        }

        public Transform transform { get { return (Transform)components[0]; } }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return active; } }

        public bool activeInHierarchy
        {
            get
            {
                if (destroyed || isAsset) return false;
                for (Transform t = transform; t != null; t = t.parent)
                    if (!t.gameObject.active) return false;
                return true;
            }
        }

        public void SetActive(bool value)
        {
            if (active == value) return;
            active = value;
            if (!value)
            {
                Engine.StopCoroutines();
                return;
            }
            Rewind(this);
            Engine.AwakeTree(this);
        }

        /// <summary>As in the engine, the animators of an object shown again start over.</summary>
        static void Rewind(GameObject go)
        {
            foreach (Component c in go.components)
                if (c is Animator a) a.Rewind();
            foreach (Transform child in go.transform.children)
                if (child.gameObject.active) Rewind(child.gameObject);
        }

        /// <summary>Scene building hook: adds a component without waking it.</summary>
        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            components.Add(c);
            if (!Engine.loading && activeInHierarchy) Engine.AwakeTree(this);
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
                if (c is T t && !c.destroyed) return t;
            return default(T);
        }

        public T GetComponentInChildren<T>()
        {
            // Unlike Unity, which returns a component only from an active GameObject, this stub
            // takes one from the object itself even when it is inactive; only the children are
            // skipped when they are not active in the hierarchy.
            T found = GetComponent<T>();
            if (found != null) return found;
            foreach (Transform child in transform.children)
                if (child.gameObject.activeInHierarchy)
                {
                    found = child.gameObject.GetComponentInChildren<T>();
                    if (found != null) return found;
                }
            return default(T);
        }

        public void SendMessage(string methodName) { Engine.Send(this, methodName, null); }

        public void SendMessage(string methodName, object value) { Engine.Send(this, methodName, value); }

        public T[] GetComponents<T>()
        {
            List<T> list = new List<T>();
            foreach (Component c in components)
                if (c is T t && !c.destroyed) list.Add(t);
            return list.ToArray();
        }

        public static GameObject Find(string name)
        {
            // Only a whole-name match is found here; Unity also accepts a path with '/'
            // separators.
            foreach (GameObject go in Engine.objects)
                if (go.name == name && go.activeInHierarchy) return go;
            return null;
        }

        public static GameObject FindWithTag(string tag)
        {
            // Any tag string is accepted, and one that is not defined gives null in this stub,
            // unlike Unity, which throws.
            foreach (GameObject go in Engine.objects)
                if (go.tag == tag && go.activeInHierarchy) return go;
            return null;
        }

        public static GameObject FindGameObjectWithTag(string tag) { return FindWithTag(tag); }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Engine.objects.FindAll(go => go.tag == tag && go.activeInHierarchy).ToArray();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
        public bool CompareTag(string tag) { return gameObject.tag == tag; }
    }

    public class Transform : Component, IEnumerable
    {
        internal Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; } = Vector3.one;

        public Transform parent { get { return parentTransform; } }
        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }

        public Vector3 position
        {
            // World position is only the sum of local positions up the parent chain; unlike Unity,
            // the parents' localScale is not applied.
            get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
            set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
        }

        /// <summary>Keeps the world position, as Unity's SetParent does by default.</summary>
        public void SetParent(Transform parent)
        {
            Vector3 world = position;
            if (parentTransform != null) parentTransform.children.Remove(this);
            parentTransform = parent;
            if (parent != null) parent.children.Add(this);
            position = world;
            if (parent != null && !Engine.loading && gameObject.activeInHierarchy) Engine.AwakeTree(gameObject);
        }

        public IEnumerator GetEnumerator() { return new List<Transform>(children).GetEnumerator(); }
    }

    public class RectTransform : Transform
    {
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class Coroutine
    {
        internal readonly Stack<IEnumerator> routines = new Stack<IEnumerator>();
        internal MonoBehaviour owner;
        internal double wakeAt;
        internal bool stopped;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;

        public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }

        public void StopAllCoroutines() { Engine.StopCoroutines(this); }
    }
}
