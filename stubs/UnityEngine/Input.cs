// Stands in for the Unity engine: Input. There is no touch screen or keyboard here: the state is
// what the host injects through Host (touches, mouse, keys, axes, acceleration); none by default.
// A "down" or "up" event holds for the whole frame in which the game first asks for it.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TouchPhase
    {
        Began = 0,
        Moved = 1,
        Stationary = 2,
        Ended = 3,
        Canceled = 4
    }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public float deltaTime { get; set; }
        public int tapCount { get; set; }
        public TouchPhase phase { get; set; }
    }

    public enum KeyCode
    {
        None = 0,
        Backspace = 8,
        Tab = 9,
        Return = 13,
        Escape = 27,
        Space = 32,
        Delete = 127,
        KeypadEnter = 271,
        UpArrow = 273,
        DownArrow = 274,
        RightArrow = 275,
        LeftArrow = 276,
        Home = 278,
        End = 279,
        LeftShift = 304,
        RightShift = 303,
        LeftControl = 306,
        RightControl = 305,
        Mouse0 = 323,
        Mouse1 = 324,
        Mouse2 = 325
    }

    public static class Input
    {
        private static readonly List<Touch> s_Touches = new List<Touch>();
        private static readonly HashSet<KeyCode> s_Held = new HashSet<KeyCode>();
        private static readonly Dictionary<KeyCode, int> s_Down = new Dictionary<KeyCode, int>();
        private static readonly Dictionary<KeyCode, int> s_Up = new Dictionary<KeyCode, int>();
        private static readonly Dictionary<string, float> s_Axes = new Dictionary<string, float>();
        private const int Unseen = int.MinValue;

        public static Vector3 mousePosition { get; internal set; }
        public static Vector3 acceleration { get; internal set; }
        public static bool multiTouchEnabled { get; set; } = true;
        public static int touchCount { get { return s_Touches.Count; } }
        public static Touch[] touches { get { return s_Touches.ToArray(); } }

        public static Touch GetTouch(int index)
        {
            return s_Touches[index];
        }

        public static float GetAxis(string axisName)
        {
            float v;
            return s_Axes.TryGetValue(axisName, out v) ? v : 0f;
        }

        public static bool GetKey(KeyCode key) { return s_Held.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return Happened(s_Down, key); }
        public static bool GetKeyUp(KeyCode key) { return Happened(s_Up, key); }
        public static bool GetMouseButton(int button) { return GetKey(KeyCode.Mouse0 + button); }
        public static bool GetMouseButtonDown(int button) { return GetKeyDown(KeyCode.Mouse0 + button); }
        public static bool GetMouseButtonUp(int button) { return GetKeyUp(KeyCode.Mouse0 + button); }

        // An event is seen in the first frame that asks for it, and through that frame only.
        private static bool Happened(Dictionary<KeyCode, int> events, KeyCode key)
        {
            int frame;
            if (!events.TryGetValue(key, out frame))
            {
                return false;
            }
            if (frame == Unseen)
            {
                events[key] = Time.frameCount;
                return true;
            }
            if (frame == Time.frameCount)
            {
                return true;
            }
            events.Remove(key);
            return false;
        }

        internal static void SetTouches(Touch[] touches)
        {
            s_Touches.Clear();
            if (touches != null)
            {
                s_Touches.AddRange(touches);
            }
        }

        internal static void SetKey(KeyCode key, bool down)
        {
            if (down && s_Held.Add(key))
            {
                s_Down[key] = Unseen;
            }
            else if (!down && s_Held.Remove(key))
            {
                s_Up[key] = Unseen;
            }
        }

        internal static void SetAxis(string axisName, float value)
        {
            s_Axes[axisName] = value;
        }
    }
}
