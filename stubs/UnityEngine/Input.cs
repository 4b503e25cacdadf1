// Stands in for the Unity engine: Input. There is no touch screen, mouse or motion sensor here: no
// touch or button is ever down and the device stays at rest. (Taps and drags reach the game through
// the NGUI replacement's dispatch.) The pointer (mousePosition) is where the host last put the
// finger of a tap or drag (Host.MoveFinger), (0, 0) before the first. A key the host presses
// (Host.PressKey: the phone's back key is Escape) is down for the next frame.
using System;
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
        public static Vector3 mousePosition { get; internal set; }
        public static Vector3 acceleration { get { return Vector3.zero; } }
        public static int touchCount { get { return 0; } }

        public static Touch GetTouch(int index)
        {
            throw new ArgumentOutOfRangeException(nameof(index), "Index out of bounds: no touch is on the screen.");
        }

        public static float GetAxis(string axisName) { return 0f; }
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

        public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
        public static bool GetMouseButtonUp(int button) { return false; }
    }
}
