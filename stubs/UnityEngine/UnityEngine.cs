// A plain stand-in for the Unity engine: no rendering, no physics simulation. Only what src/ calls,
// plus Time.Frame and SendMessage for a host. The Android activity stands in here too.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;

namespace UnityEngine
{
    public class Object
    {
        /// <summary>
        /// Removes the object at once, while Unity destroys it only after the current frame.
        /// </summary>
        public static void Destroy(GameObject obj) => GameObject.scene.Remove(obj);

        public static void DontDestroyOnLoad(Object target) { }
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        public string name;
        public string tag = "Untagged";
        public bool activeSelf = true;
        public Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            scene.Add(this);
        }

        public void SetActive(bool value) => activeSelf = value;
        public bool CompareTag(string tag) => this.tag == tag;
        public T GetComponent<T>() where T : class => components.OfType<T>().FirstOrDefault();
        /// <summary>
        /// Finds inactive objects too, while Unity's Find returns only active ones.
        /// </summary>
        public static GameObject Find(string name) => scene.FirstOrDefault(g => g.name == name);

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            // Awake runs even on an inactive object, while Unity defers it until the object is
            // activated.
            Call(component, "Awake", null);
            return component;
        }

        public void SendMessage(string methodName, object value)
        {
            // A component without the method is skipped silently, while Unity's default logs an
            // error when no receiver exists.
            foreach (Component component in components.ToList()) Call(component, methodName, value);
        }

        static void Call(Component target, string methodName, object value)
        {
            MethodInfo method = target.GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            method?.Invoke(target, method.GetParameters().Length == 0 ? null : new[] { value });
        }

        internal static void Frame()
        {
            List<MonoBehaviour> behaviours = scene.Where(g => g.activeSelf).SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
            foreach (MonoBehaviour b in behaviours.Where(b => !b.started))
            {
                b.started = true;
                Call(b, "Start", null);
            }
            // Update runs on disabled behaviours too, while Unity skips them.
            foreach (MonoBehaviour b in behaviours) Call(b, "Update", null);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public bool CompareTag(string tag) => gameObject.CompareTag(tag);
        public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();

        public T GetComponentInChildren<T>() where T : class =>
            GetComponent<T>() ?? transform.children.Select(c => c.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        static readonly List<(MonoBehaviour owner, IEnumerator routine, float at)> waiting = new List<(MonoBehaviour, IEnumerator, float)>();
        internal bool started;

        /// <summary>
        /// Coroutines keep running after their object is destroyed or deactivated, while Unity
        /// stops them.
        /// </summary>
        public void StartCoroutine(IEnumerator routine) => Resume(this, routine);

        static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext())
                waiting.Add((owner, routine, Time.time + (routine.Current is WaitForSeconds w ? w.seconds : 0)));
        }

        internal static void ResumeDue()
        {
            foreach (var due in waiting.Where(w => w.at <= Time.time).ToList())
            {
                waiting.Remove(due);
                Resume(due.owner, due.routine);
            }
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 position;

        // The stand-in has no rotation, so local and world space agree.
        public void Translate(Vector3 translation) => position = position + translation;
        /// <summary>
        /// Only records the child, so its position does not follow the parent as it would in Unity.
        /// </summary>
        public void SetParent(Transform parent) => parent.children.Add(this);
    }

    public struct Vector3
    {
        public float x, y, z;
        public static Vector3 up => new Vector3(0, 1, 0);
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator *(Vector3 v, float f) => new Vector3(v.x * f, v.y * f, v.z * f);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public override string ToString() => $"({x}, {y}, {z})";
    }

    public static class Time
    {
        public static float deltaTime;
        internal static float time;

        // The host's frame: Start on new behaviours, Update, then the coroutines whose wait has passed.
        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            time += deltaTime;
            GameObject.Frame();
            MonoBehaviour.ResumeDue();
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class Collider2D : Behaviour { }
    public class CircleCollider2D : Collider2D { }

    public class Collision2D
    {
        public GameObject gameObject;
    }

    public class Rigidbody2D : Component
    {
        public bool simulated = true;
    }

    public class ParticleSystem : Component
    {
        bool emitting = true;
        public EmissionModule emission => new EmissionModule { system = this };

        // A view of its system, as in Unity: setting enabled on a copy stops the system itself.
        public struct EmissionModule
        {
            internal ParticleSystem system;
            public bool enabled { get => system.emitting; set => system.emitting = value; }
        }
    }

    public enum RuntimePlatform { LinuxPlayer, Android }

    public static class Application
    {
        public static RuntimePlatform platform;
    }

    public static class Debug
    {
        public static void Log(object message) => System.Console.WriteLine(message);
    }

    public static class JsonUtility
    {
        public static string ToJson(object obj) => JsonConvert.SerializeObject(obj);
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values are kept in memory only and vanish when the process ends, while Unity saves them.
        /// </summary>
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        public static int GetInt(string key, int defaultValue = 0) => ints.TryGetValue(key, out int value) ? value : defaultValue;
        public static void SetInt(string key, int value) => ints[key] = value;
    }

    public delegate void AndroidJavaRunnable();

    // The Android activity: runOnUiThread runs its runnable; every other call is one of the
    // activity's own methods, logged and kept in calls. Its billing answers unpaid: startPay never
    // sends the purchase callback back.
    public class AndroidJavaObject
    {
        public static readonly List<(string method, string arg)> calls = new List<(string, string)>();

        public void Call(string methodName, params object[] args)
        {
            if (methodName == "runOnUiThread")
            {
                ((AndroidJavaRunnable)args[0])();
                return;
            }
            Debug.Log("activity: " + methodName + " " + string.Join(" ", args));
            calls.Add((methodName, args.FirstOrDefault()?.ToString()));
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) { }
        /// <summary>
        /// Ignores the class and field names and returns a fresh activity object, while Unity reads
        /// the Java static field.
        /// </summary>
        public T GetStatic<T>(string fieldName) where T : AndroidJavaObject, new() => new T();
    }
}

namespace UnityEngine.UI
{
    public class Button { }
}
