// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI, UnityEngine.SceneManagement): the members the scripts
// call, kept plain, and Engine, the player loop that the example drives: scene loading, frames, messages and timers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static List<(MonoBehaviour owner, IEnumerator routine, float wake)> routines = new List<(MonoBehaviour, IEnumerator, float)>();
        internal static readonly List<(Object target, float at)> dying = new List<(Object, float)>();
        internal static int pending = -1;
        internal static Scene active;

        public static void Load(int index)
        {
            pending = -1;
            objects.Clear();
            routines.Clear();
            dying.Clear();
            active = new Scene { name = SceneManager.buildList[index].name, buildIndex = index };
            SceneManager.buildList[index].build();
            Starts();
        }

        public static void Frame(float step)
        {
            Time.deltaTime = step * Time.timeScale;
            Time.time += Time.deltaTime;
            Starts();
            Each(b => { if (b.started) b.Call("Update"); });
            var now = routines;
            routines = new List<(MonoBehaviour, IEnumerator, float)>();
            // Routines of a deactivated object go on running here, while Unity stops an object's
            // coroutines when it is deactivated.
            foreach (var r in now)
                if (r.owner.gameObject.destroyed) continue;
                else if (r.wake > Time.time) routines.Add(r);
                else Step(r.owner, r.routine);
            GUI.drawn.Clear();
            Each(b => { if (b.started) b.Call("OnGUI"); });
            foreach (var d in dying.Where(d => d.at <= Time.time).ToList())
            {
                d.target.destroyed = true;
                objects.Remove(d.target as GameObject);
                dying.Remove(d);
            }
            // Clearing held keys each frame makes GetKey true for one frame per key command,
            // unlike Unity, where it stays true while the key is held down.
            Input.held.Clear();
            GUI.clicked = null;
            if (pending >= 0) Load(pending);
        }

        static void Starts() => Each(b => { if (!b.started) { b.started = true; b.Call("Start"); } });

        static void Each(Action<MonoBehaviour> message)
        {
            foreach (var b in objects.SelectMany(o => o.GetComponents<MonoBehaviour>()).ToList())
                if (b.gameObject.activeSelf && b.enabled) message(b);
        }

        internal static void Step(MonoBehaviour owner, IEnumerator routine)
        {
            try
            {
                if (routine.MoveNext()) routines.Add((owner, routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
            }
            catch (Exception e) { Debug.Log(e); }
        }
    }

    public class Object
    {
        public string name;
        internal bool destroyed;
        public static implicit operator bool(Object o) => (object)o != null && !o.destroyed;
        public static GameObject Instantiate(GameObject original) => Instantiate(original, original.transform.position, original.transform.rotation);
        /// <summary>
        /// The copy holds only the name with "(Clone)", the tag, position and rotation, has no
        /// other components and is active even when the original is not; Unity clones every
        /// component and child and keeps the active state.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = new GameObject(original.name + "(Clone)") { tag = original.tag };
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }
        public static void Destroy(Object obj, float t = 0) => Engine.dying.Add((obj, Time.time + t));
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public bool activeSelf = true;
        /// <summary>
        /// No parents exist here, so this always equals activeSelf; in Unity an inactive parent
        /// makes it false.
        /// </summary>
        public bool activeInHierarchy => activeSelf;
        public readonly Transform transform;
        readonly List<Component> components = new List<Component>();
        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }
        public void SetActive(bool value) => activeSelf = value;
        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();
        /// <summary>
        /// A method that no behaviour has is skipped in silence, while with Unity's default options
        /// a message without a receiver logs an error.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (var b in GetComponents<MonoBehaviour>()) b.Call(methodName, value);
        }
        public static GameObject Find(string name) => Engine.objects.Find(o => o.activeSelf && o.name == name);
        public static GameObject FindGameObjectWithTag(string tag) => Engine.objects.Find(o => o.activeSelf && o.tag == tag);
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation;
        public void LookAt(Transform target) => rotation = Quaternion.LookRotation(target.position - position);
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
        public static void print(object message) => Debug.Log(message);
        public void StartCoroutine(IEnumerator routine) => Engine.Step(this, routine);
        public void Invoke(string methodName, float time) => StartCoroutine(Invoking(methodName, time, 0));
        public void InvokeRepeating(string methodName, float time, float repeatRate) => StartCoroutine(Invoking(methodName, time, repeatRate));
        readonly List<string> invoking = new List<string>();
        public bool IsInvoking(string methodName) => invoking.Contains(methodName);

        IEnumerator Invoking(string methodName, float time, float repeatRate)
        {
            invoking.Add(methodName);
            yield return new WaitForSeconds(time);
            do
            {
                Call(methodName);
                yield return new WaitForSeconds(repeatRate);
            } while (repeatRate > 0);
            invoking.Remove(methodName);
        }

        internal void Call(string methodName, object value = null)
        {
            var method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try { method?.Invoke(this, method.GetParameters().Length > 0 ? new[] { value } : null); }
            catch (TargetInvocationException e) { Debug.Log(e.InnerException); }
        }
    }

    public class WaitForSeconds
    {
        public readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public static class Time
    {
        public static float deltaTime, time, timeScale = 1;
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
        public Vector3 normalized => magnitude > 0 ? this * (1 / magnitude) : this;
        public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    }

    // Turns about the vertical axis only: y is the heading in degrees.
    public struct Quaternion
    {
        public float y;
        public static Quaternion LookRotation(Vector3 forward) => new Quaternion { y = (float)(Math.Atan2(forward.x, forward.z) * 180 / Math.PI) };
        /// <summary>
        /// Blends the heading linearly with no wrap, so from 170 to -170 it turns the long way
        /// through 0; Unity's Slerp takes the shorter arc.
        /// </summary>
        public static Quaternion Slerp(Quaternion a, Quaternion b, float t) => new Quaternion { y = a.y + (b.y - a.y) * Math.Clamp(t, 0, 1) };
    }

    public static class Mathf
    {
        public const float Infinity = float.PositiveInfinity;
    }

    public struct Color
    {
        public static Color red;
    }

    public struct Rect
    {
        public Rect(float x, float y, float width, float height) { }
    }

    public static class Screen
    {
        public static int width = 1280, height = 720;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        public static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        public static bool GetKey(KeyCode key) => held.Contains(key);
    }

    public class GUIStyle { }

    public static class GUI
    {
        public static string clicked;
        public static readonly List<string> drawn = new List<string>();
        public static bool Button(Rect position, string text)
        {
            drawn.Add(text);
            return text == clicked;
        }
        public static void DrawTexture(Rect position, Texture image) => drawn.Add(image.name);
    }

    public class Texture : Object { }
    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        /// <summary>
        /// Only records the clip; the volume is ignored and nothing plays.
        /// </summary>
        public void PlayOneShot(AudioClip clip, float volumeScale) => this.clip = clip;
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        /// <summary>
        /// dampTime and deltaTime are ignored, so the value is set at once, where Unity eases
        /// toward it over dampTime.
        /// </summary>
        public void SetFloat(string name, float value, float dampTime, float deltaTime) => floats[name] = value;
        public float GetFloat(string name) => floats.TryGetValue(name, out var value) ? value : 0;
    }

    public enum PlayMode { StopSameLayer, StopAll }

    public class Animation : Behaviour
    {
        string playing;
        public void Play(string animation, PlayMode mode = PlayMode.StopSameLayer) => playing = animation;
        public bool IsPlaying(string name) => playing == name;
    }

    // A sphere about its object's position.
    public class Collider : Component
    {
        public float radius = 0.5f;
    }

    public class CharacterController : Collider
    {
        /// <summary>
        /// Moves through everything, while Unity's CharacterController stops against colliders.
        /// </summary>
        public void Move(Vector3 motion) => transform.position = transform.position + motion;
    }

    public struct RaycastHit
    {
        public Collider collider;
    }

    public class Collision
    {
        public readonly GameObject gameObject;
        public Collision(GameObject gameObject) => this.gameObject = gameObject;
    }

    public static class Physics
    {
        // The nearest active collider on the ray, skipping one that holds the ray's start.
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            var d = direction.normalized;
            foreach (var c in Engine.objects.Where(o => o.activeSelf).SelectMany(o => o.GetComponents<Collider>()))
            {
                var to = c.transform.position - origin;
                float distance = to.magnitude, along = to.x * d.x + to.y * d.y + to.z * d.z, aside = distance * distance - along * along;
                if (distance <= c.radius || along < 0 || aside > c.radius * c.radius) continue;
                float at = along - (float)Math.Sqrt(c.radius * c.radius - aside);
                if (at < maxDistance)
                {
                    maxDistance = at;
                    hitInfo.collider = c;
                }
            }
            return hitInfo.collider != null;
        }
    }

    /// <summary>
    /// Held in memory only, so values are lost when the process ends but shared by everything in
    /// it; Unity saves them between runs.
    /// </summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        public static void SetInt(string key, int value) => ints[key] = value;
        public static int GetInt(string key) => ints.TryGetValue(key, out var value) ? value : 0;
    }

    public static class Application
    {
        public static int loadedLevel => SceneManager.GetActiveScene().buildIndex;
        public static string loadedLevelName => SceneManager.GetActiveScene().name;
        public static void LoadLevel(int index) => SceneManager.LoadScene(index);
        public static void OpenURL(string url) => Console.WriteLine("open " + url);
        public static event Action quitting;
        public static void Quit() => quitting?.Invoke();
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
        public int buildIndex;
    }

    public static class SceneManager
    {
        public static readonly List<(string name, Action build)> buildList = new List<(string, Action)>();
        public static Scene GetActiveScene() => Engine.active;
        // Loads at the frame's end.
        public static void LoadScene(int sceneBuildIndex) => Engine.pending = sceneBuildIndex;
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }
}
