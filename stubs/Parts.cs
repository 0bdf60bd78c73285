// Stand-in for Unity's camera, physics, audio, rendering, events and scene loading, written for
// this project from what its scripts call: not Unity's code.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute
    {
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message ?? "Null");
    }

    public static class Time
    {
        public static float deltaTime => 1 / 60f;
    }

    public static class Application
    {
        public static void Quit() => engine.quitRequested = true;
    }

    /// <summary>
    /// One pixel per world unit, centred on the camera.
    /// </summary>
    public class Camera : Behaviour
    {
        public static Camera main => engine.objects.Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.gameObject.activeInHierarchy);
        public Vector3 ScreenToWorldPoint(Vector3 position) => transform.position + position;
        public Ray ScreenPointToRay(Vector3 pos) => new Ray(ScreenToWorldPoint(pos), transform.forward);
    }

    public struct Ray
    {
        public Vector3 origin, direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction.normalized;
        }
    }

    public struct RaycastHit
    {
        public Transform transform;
    }

    /// <summary>
    /// An axis-aligned box of size around its object's position.
    /// </summary>
    public class BoxCollider : Component
    {
        public Vector3 size = Vector3.one;

        /// <summary>
        /// How far along the ray it enters the box, or -1 when it does not.
        /// </summary>
        internal float entry(Ray ray)
        {
            float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
            float[] c = { transform.position.x, transform.position.y, transform.position.z }, s = { size.x, size.y, size.z };
            float near = float.MinValue, far = float.MaxValue;
            for (int i = 0; i < 3; i++)
            {
                float low = c[i] - s[i] / 2, high = c[i] + s[i] / 2;
                if (d[i] == 0)
                {
                    if (o[i] < low || o[i] > high) return -1;
                    continue;
                }
                float t1 = (low - o[i]) / d[i], t2 = (high - o[i]) / d[i];
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
            }
            return near <= far && near >= 0 ? near : -1;
        }
    }

    public static class Physics
    {
        /// <summary>
        /// Hits the nearest active box collider that the ray enters.
        /// </summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = default;
            float nearest = float.MaxValue;
            foreach (GameObject o in engine.objects.Where(o => o.activeInHierarchy))
            {
                BoxCollider box = o.GetComponent<BoxCollider>();
                float t = box == null ? -1 : box.entry(ray);
                if (t >= 0 && t < nearest)
                {
                    nearest = t;
                    hitInfo.transform = o.transform;
                }
            }
            return hitInfo.transform != null;
        }
    }

    /// <summary>
    /// A blank placeholder with a name.
    /// </summary>
    public class AudioClip : Object
    {
    }

    public class Texture2D : Object
    {
    }

    /// <summary>
    /// The audio device's stand-in: Play prints the clip's name and the pitch.
    /// </summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float pitch = 1, volume = 1;

        public void Play() => Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "audio: {0} pitch {1:0.00}", clip?.name, pitch));
    }

    public class SpriteRenderer : Component
    {
        public Color color = Color.white;
    }
}

namespace UnityEngine.Events
{
    /// <summary>
    /// Keeps its listeners as Unity serializes them: target, method and fixed arguments.
    /// </summary>
    [Serializable]
    public class UnityEvent
    {
        List<persistentCall> calls = new List<persistentCall>();

        public void addPersistentListener(Object target, string method, params object[] arguments)
        {
            calls.Add(new persistentCall { target = target, method = method, arguments = arguments });
        }

        public void Invoke()
        {
            foreach (persistentCall c in calls.ToList())
            {
                MethodInfo m = c.target.GetType().GetMethods().First(m => m.Name == c.method && m.GetParameters().Length == c.arguments.Length);
                m.Invoke(c.target, BindingFlags.DoNotWrapExceptions, null, c.arguments, null);
            }
        }

        [Serializable]
        class persistentCall
        {
            public Object target;
            public string method;
            public object[] arguments;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// Takes effect at the end of the frame.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            if (engine.scenes.ContainsKey(sceneName))
                engine.pendingScene = sceneName;
            else
                Console.WriteLine("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings or the AssetBundle has not been loaded.");
        }
    }
}

namespace Unity.VisualScripting
{
    public static class UnityObjectUtility
    {
        public static UnityEngine.GameObject GameObject(this UnityEngine.Component component) => component.gameObject;
    }
}
