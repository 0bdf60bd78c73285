// Stand-in for Unity's engine (objects, components, transforms), written for this project from
// what its scripts call: not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        /// <summary>
        /// As in Unity, a destroyed object compares equal to null.
        /// </summary>
        public static bool operator ==(Object a, Object b)
        {
            if (a is null) return b is null || b.destroyed;
            if (b is null) return a.destroyed;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);
        /// <summary>
        /// Equals is plain reference equality here, so a destroyed object's Equals(null) is false,
        /// while Unity's Equals compares as == does and gives true.
        /// </summary>
        public override bool Equals(object o) => base.Equals(o);
        public override int GetHashCode() => base.GetHashCode();
        public override string ToString() => name + " (" + GetType().FullName + ")";

        /// <summary>
        /// Copies the whole tree; position and rotation are world values.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent = null) where T : Object
        {
            // Only a GameObject original is handled here: a component passed in is not turned into
            // its object, while Unity copies the component's object and returns the matching
            // component of the copy.
            GameObject copy = engine.copy(original as GameObject);
            copy.transform.SetParent(parent);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            if (engine.built == null && copy.activeInHierarchy)
            {
                engine.wake(copy, true);
            }
            return copy as T;
        }

        public static void Destroy(Object o)
        {
            // Only a GameObject is destroyed here, and a component or any other object is left in
            // place, while Unity removes those as well.
            if (o is GameObject g)
            {
                engine.destroy(g);
            }
        }

        public static void DontDestroyOnLoad(Object target)
        {
            (target as GameObject ?? (target as Component).gameObject).kept = true;
        }

        public static T FindObjectOfType<T>() where T : Object => FindAnyObjectByType<T>();

        public static T FindAnyObjectByType<T>() where T : Object
        {
            foreach (GameObject o in engine.objects)
            {
                T found = o.GetComponent<T>();
                if (found != null && o.activeInHierarchy)
                {
                    return found;
                }
            }
            return null;
        }
    }

    public sealed class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal bool active = true;
        internal bool kept;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            engine.attach(this, transform);
            engine.objects.Add(this);
            engine.built?.Add(this);
        }

        public Transform transform { get; }
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (value == active) return;
            if (!value)
            {
                engine.sleep(this);
            }
            active = value;
            if (value && engine.built == null && activeInHierarchy)
            {
                engine.wake(this, true);
            }
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
            {
                if (c is T found) return found;
            }
            return default;
        }

        public T AddComponent<T>() where T : Component
        {
            T c = (T)engine.attach(this, (Component)Activator.CreateInstance(typeof(T), true));
            engine.initFields(c);
            if (engine.built == null && activeInHierarchy)
            {
                engine.wake(c);
            }
            return c;
        }

        public static GameObject Find(string name)
        {
            // The name is matched whole here, while Unity reads a name containing '/' as a path
            // down the hierarchy.
            return engine.objects.Find(o => o.name == name && o.activeInHierarchy);
        }
    }

    public class Component : Object
    {
        internal bool awoken, started, live;

        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>
        /// Runs to the first yield at once; the rest runs one step a frame.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine c = new Coroutine { owner = this, routine = routine };
            engine.startCoroutine(c);
            return c;
        }
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal int frame;
    }

    public class ScriptableObject : Object
    {
    }

    public enum Space
    {
        World
    }

    /// <summary>
    /// Parent chain without scale: world values are made from the local ones.
    /// </summary>
    public class Transform : Component
    {
        internal List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get; set; }
        public Quaternion localRotation { get; set; } = Quaternion.identity;
        public Transform parent { get; private set; }
        public int childCount => children.Count;
        public Vector3 forward => rotation * Vector3.forward;

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
            set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
        }

        public Quaternion rotation
        {
            get => parent == null ? localRotation : parent.rotation * localRotation;
            set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
        }

        public Transform GetChild(int index) => children[index];

        /// <summary>
        /// Keeps the world pose.
        /// </summary>
        public void SetParent(Transform newParent)
        {
            Vector3 p = position;
            Quaternion r = rotation;
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
            position = p;
            rotation = r;
        }

        /// <summary>
        /// Turns about a world axis.
        /// </summary>
        public void Rotate(Vector3 axis, float angle, Space relativeTo)
        {
            rotation = Quaternion.AngleAxis(angle, axis) * rotation;
        }
    }
}
