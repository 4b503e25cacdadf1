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
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }

    public enum KeyCode
    {
        None = 0,
        Escape = 27,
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
        public static int touchCount { get { return s_Touches.Count; } }

        public static Touch GetTouch(int index)
        {
            return s_Touches[index];
        }

        public static float GetAxis(string axisName)
        {
            float v;
            return s_Axes.TryGetValue(axisName, out v) ? v : 0f;
        }

        public static bool GetKeyDown(KeyCode key) { return Happened(s_Down, key); }
        public static bool GetMouseButtonUp(int button) { return Happened(s_Up, KeyCode.Mouse0 + button); }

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
