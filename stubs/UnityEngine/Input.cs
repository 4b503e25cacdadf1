// Stands in for the Unity engine: Input. There is no touch screen, mouse, keyboard or motion sensor
// here: no touch, key or button is ever down and the pointer and the device stay at rest. (Taps
// reach the game through the NGUI replacement's click dispatch.)
using System;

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
        public Vector2 position { get; }
        public TouchPhase phase { get; }
    }

    public enum KeyCode
    {
        None = 0,
        Escape = 27
    }

    public static class Input
    {
        public static Vector3 mousePosition { get { return Vector3.zero; } }
        public static Vector3 acceleration { get { return Vector3.zero; } }
        public static int touchCount { get { return 0; } }

        public static Touch GetTouch(int index)
        {
            throw new ArgumentOutOfRangeException(nameof(index), "Index out of bounds: no touch is on the screen.");
        }

        public static float GetAxis(string axisName) { return 0f; }
        public static bool GetKeyDown(KeyCode key) { return false; }
        public static bool GetMouseButtonUp(int button) { return false; }
    }
}
