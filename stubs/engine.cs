// Stand-in for Unity's player loop, scene loading and Instantiate's copy, written for this
// project: not Unity's code. The host registers a builder per scene, loads one and runs frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class engine
    {
        static readonly Type[] bases = { typeof(object), typeof(Object), typeof(Component), typeof(Behaviour), typeof(MonoBehaviour) };
        const BindingFlags all = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        /// <summary>
        /// The build settings: a builder per scene name.
        /// </summary>
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        public static readonly List<GameObject> objects = new List<GameObject>();
        public static bool quitRequested;
        internal static List<GameObject> built;
        internal static string pendingScene;
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        static int frameCount;

        public static void reset()
        {
            foreach (GameObject o in objects.ToList())
            {
                kill(o);
            }
            scenes.Clear();
            coroutines.Clear();
            pendingScene = null;
            quitRequested = false;
        }

        /// <summary>
        /// Destroys all objects not kept, builds the scene, then wakes what it built.
        /// </summary>
        public static void loadScene(string name)
        {
            foreach (GameObject o in objects.Where(o => o.transform.parent == null && !o.kept).ToList())
            {
                destroy(o);
            }
            built = new List<GameObject>();
            scenes[name]();
            List<GameObject> created = built;
            built = null;
            foreach (GameObject o in created)
            {
                if (!o.destroyed && o.activeInHierarchy)
                {
                    wake(o, false);
                }
            }
        }

        /// <summary>
        /// Update on enabled behaviours of active objects, then one step of every coroutine.
        /// </summary>
        public static void frame()
        {
            frameCount++;
            foreach (Component c in objects.ToList().SelectMany(o => o.components.ToList()))
            {
                if (c is MonoBehaviour b && b.enabled && b.awoken && !b.destroyed && b.gameObject.activeInHierarchy)
                {
                    if (!b.started)
                    {
                        b.started = true;
                        send(b, "Start");
                    }
                    send(b, "Update");
                }
            }
            foreach (Coroutine c in coroutines.ToList())
            {
                if (c.frame < frameCount)
                {
                    step(c);
                }
            }
            if (pendingScene != null)
            {
                string next = pendingScene;
                pendingScene = null;
                loadScene(next);
            }
        }

        internal static void startCoroutine(Coroutine c)
        {
            c.frame = frameCount;
            coroutines.Add(c);
            step(c);
        }

        static void step(Coroutine c)
        {
            bool alive = !c.owner.destroyed && c.owner.gameObject.activeInHierarchy;
            if (!alive || !guard(() => c.routine.MoveNext()))
            {
                coroutines.Remove(c);
            }
        }

        internal static Component attach(GameObject o, Component c)
        {
            c.gameObject = o;
            o.components.Add(c);
            return c;
        }

        internal static void wake(Component c)
        {
            if (c.destroyed) return;
            if (!c.awoken)
            {
                c.awoken = true;
                send(c, "Awake");
            }
            if (c is Behaviour b && b.enabled && !b.live && !b.destroyed)
            {
                b.live = true;
                send(b, "OnEnable");
            }
        }

        internal static void wake(GameObject o, bool deep)
        {
            foreach (Component c in o.components.ToList())
            {
                wake(c);
            }
            foreach (Transform child in o.transform.children.ToList())
            {
                if (deep && child.gameObject.activeSelf)
                {
                    wake(child.gameObject, true);
                }
            }
        }

        internal static void sleep(GameObject o)
        {
            foreach (Component c in o.components.ToList())
            {
                if (c.live)
                {
                    c.live = false;
                    send(c, "OnDisable");
                }
            }
            foreach (Transform child in o.transform.children.ToList())
            {
                sleep(child.gameObject);
            }
        }

        internal static void destroy(GameObject o)
        {
            if (o.destroyed) return;
            sleep(o);
            o.transform.parent?.children.Remove(o.transform);
            kill(o);
        }

        static void kill(GameObject o)
        {
            o.destroyed = true;
            objects.Remove(o);
            o.components.Where(c => c.awoken).ToList().ForEach(c => send(c, "OnDestroy"));
            o.components.ForEach(c => c.destroyed = true);
            o.transform.children.ForEach(c => kill(c.gameObject));
        }

        /// <summary>
        /// Calls a message found by name whatever its access, looked up once per type; an
        /// exception is printed and play goes on.
        /// </summary>
        static void send(Component c, string message)
        {
            (Type, string) key = (c.GetType(), message);
            if (!messages.TryGetValue(key, out MethodInfo m))
            {
                messages[key] = m = key.Item1.GetMethod(message, all & ~BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
            }
            if (m != null)
            {
                guard(() =>
                {
                    // Invoke's result is dropped, so the body of a message written as an
                    // IEnumerator, such as IEnumerator Start, never runs in this stub, while Unity
                    // runs such a Start as a coroutine.
                    m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, null, null);
                    return true;
                });
            }
        }

        internal static bool guard(Func<bool> call)
        {
            try
            {
                return call();
            }
            catch (Exception e)
            {
                Console.WriteLine(e.GetType().Name + ": " + e.Message);
                return false;
            }
        }

        /// <summary>
        /// Serialized fields come out as Unity's loader makes them: empty lists, arrays, strings and events.
        /// </summary>
        internal static void initFields(Component c)
        {
            for (Type t = c.GetType(); !bases.Contains(t); t = t.BaseType)
            {
                // Every null instance field of any access is filled here, including private ones
                // without SerializeField, which Unity's loader leaves at their defaults; fields of
                // a [Serializable] class type stay null in this stub, while Unity creates an
                // instance for them.
                foreach (FieldInfo f in t.GetFields(all).Where(f => f.GetValue(c) == null))
                {
                    Type type = f.FieldType;
                    if (type == typeof(string))
                        f.SetValue(c, "");
                    else if (type.IsArray)
                        f.SetValue(c, Array.CreateInstance(type.GetElementType(), 0));
                    else if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>) || type == typeof(Events.UnityEvent))
                        f.SetValue(c, Activator.CreateInstance(type));
                }
            }
        }

        /// <summary>
        /// Copies objects, transforms, components and their fields; references into the tree point
        /// to the copies.
        /// </summary>
        internal static GameObject copy(GameObject original)
        {
            Dictionary<object, object> map = new Dictionary<object, object>();
            GameObject root = copyTree(original, null, map);
            foreach (KeyValuePair<object, object> pair in map.ToList())
            {
                if (pair.Key is Component c && !(c is Transform))
                {
                    copyFields(c, pair.Value, c.GetType(), map);
                    if (c is Behaviour b)
                    {
                        ((Behaviour)pair.Value).enabled = b.enabled;
                    }
                }
            }
            root.name = original.name + "(Clone)";
            return root;
        }

        static GameObject copyTree(GameObject o, Transform parent, Dictionary<object, object> map)
        {
            GameObject copy = new GameObject(o.name) { active = o.active };
            map[o] = copy;
            map[o.transform] = copy.transform;
            copy.transform.SetParent(parent);
            // Only local position and rotation carry over here; Unity's Instantiate also copies
            // the scale.
            copy.transform.localPosition = o.transform.localPosition;
            copy.transform.localRotation = o.transform.localRotation;
            foreach (Component c in o.components.Where(c => !(c is Transform)))
            {
                map[c] = attach(copy, (Component)Activator.CreateInstance(c.GetType(), true));
            }
            foreach (Transform child in o.transform.children)
            {
                copyTree(child.gameObject, copy.transform, map);
            }
            return copy;
        }

        static void copyFields(object from, object to, Type type, Dictionary<object, object> map)
        {
            for (Type t = type; !bases.Contains(t); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(all))
                {
                    // Copies every field whatever its access, while Unity's Instantiate carries
                    // only serialized fields and leaves the rest as a new instance starts them.
                    f.SetValue(to, mapValue(f.GetValue(from), map));
                }
            }
        }

        static object mapValue(object value, Dictionary<object, object> map)
        {
            switch (value)
            {
                case Object o:
                    return map.TryGetValue(o, out object copy) ? copy : o;
                case Array a:
                    Array array = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                    for (int i = 0; i < a.Length; i++)
                    {
                        array.SetValue(mapValue(a.GetValue(i), map), i);
                    }
                    return array;
                case IList l when value.GetType().IsGenericType:
                    IList list = (IList)Activator.CreateInstance(value.GetType());
                    foreach (object item in l)
                    {
                        list.Add(mapValue(item, map));
                    }
                    return list;
                case object s when s.GetType().IsClass && !(s is string) && s.GetType().IsDefined(typeof(SerializableAttribute), false):
                    object clone = Activator.CreateInstance(s.GetType(), true);
                    copyFields(s, clone, s.GetType(), map);
                    return clone;
                default:
                    return value;
            }
        }
    }
}
