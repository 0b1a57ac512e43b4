// Stand-in for the Unity engine (UnityEngine), which no registry serves: only the members this
// project calls, doing plain work so that the scripts run outside the engine. Not the engine itself.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        static int lastID;
        readonly int id = ++lastID;
        public string name { get; set; }
        public int GetInstanceID() { return id; }
    }

    public class GameObject : Object
    {
        readonly List<Component> components = new List<Component>();
        public Transform transform { get; private set; }
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
        }

        /// <summary>
        /// A RectTransform added takes the place of the plain Transform, as in Unity; a behaviour
        /// added to an active object wakes at once, on an inactive one when it first becomes active.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            if (component is Transform t)
            {
                components.Remove(transform);
                transform = t;
            }
            components.Add(component);
            if (component is MonoBehaviour behaviour)
            {
                PlayerLoop.Add(behaviour);
            }
            return component;
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            List<T> found = new List<T>();
            if (includeInactive || activeInHierarchy)
            {
                found.AddRange(components.OfType<T>());
            }
            foreach (Transform child in transform.children)
            {
                found.AddRange(child.gameObject.GetComponentsInChildren<T>(includeInactive));
            }
            return found.ToArray();
        }

        public void SetActive(bool value)
        {
            MonoBehaviour[] behaviours = GetComponentsInChildren<MonoBehaviour>(true);
            bool[] wasActive = Array.ConvertAll(behaviours, b => b.gameObject.activeInHierarchy);
            activeSelf = value;
            for (int i = 0; i < behaviours.Length; i++)
            {
                if (behaviours[i].gameObject.activeInHierarchy != wasActive[i])
                {
                    PlayerLoop.Activate(behaviours[i], !wasActive[i]);
                }
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        public Transform parent { get; private set; }
        public Vector3 localScale = Vector3.one;

        public void SetParent(Transform parent)
        {
            // A null parent throws here, unlike Unity, which makes the object a root.
            this.parent?.children.Remove(this);
            this.parent = parent;
            parent.children.Add(this);
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition;
    }

    /// <summary>Unity calls its messages (Awake, Start, Update, ...) by name, private or not.</summary>
    public class MonoBehaviour : Component
    {
        internal bool awoken, started;

        internal void Send(string message)
        {
            GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
        }
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 zero { get { return new Vector2(0, 0); } }
        public static Vector2 up { get { return new Vector2(0, 1); } }
        public static Vector2 operator *(Vector2 a, float d) { return new Vector2(a.x * d, a.y * d); }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 one { get { return new Vector3(1, 1, 1); } }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
    }

    public static class Mathf
    {
        public static int Clamp(int value, int min, int max) { return Math.Max(min, Math.Min(max, value)); }
        /// <summary>Halves round to the even number, as in Unity.</summary>
        public static int RoundToInt(float f) { return (int)Math.Round(f); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    /// <summary>
    /// Only some of Unity's key codes are named, with Unity's values; other numbers still cast to
    /// KeyCode.
    /// </summary>
    public enum KeyCode
    {
        Return = 13, Escape = 27, A = 97, D = 100, S = 115, W = 119, KeypadEnter = 271,
        UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276,
        JoystickButton0 = 330, JoystickButton10 = 340, Joystick1Button0 = 350
    }

    /// <summary>Set by the player loop for the frame that follows a press.</summary>
    public static class Input
    {
        internal static KeyCode[] keys = new KeyCode[0];
        internal static bool mouseDown, mouseUp;
        public static bool GetKeyDown(KeyCode key) { return Array.IndexOf(keys, key) >= 0; }
        /// <summary>
        /// Only button 0 ever reads as pressed here, unlike Unity, which tracks each mouse button.
        /// </summary>
        public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && mouseUp; }
    }

    public enum EventType { KeyDown = 4 }

    public class Event
    {
        public static Event current { get; internal set; }
        public EventType type;
        public KeyCode keyCode;
        public bool isKey { get { return type == EventType.KeyDown; } }
    }

    public static class Application
    {
        /// <summary>Raised by Quit, so the host program can end.</summary>
        public static event Action quitting;
        /// <summary>
        /// Quit only raises quitting and returns; in a Unity player it also ends the application.
        /// </summary>
        public static void Quit() { quitting?.Invoke(); }
    }

    /// <summary>Blank: this project has no art.</summary>
    public class Sprite : Object { }

    /// <summary>Blank: this project has no sound files.</summary>
    public class AudioClip : Object { }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool loop;
        public bool isPlaying { get; private set; }
        /// <summary>
        /// isPlaying stays true once Play is called, unlike Unity, where it turns false when the
        /// clip ends.
        /// </summary>
        public void Play() { isPlaying = true; }
    }

    public class Rigidbody2D : Component
    {
        /// <summary>
        /// A plain field: no physics step changes it, unlike Unity, where gravity and collisions
        /// do.
        /// </summary>
        public Vector2 velocity;
    }
}
