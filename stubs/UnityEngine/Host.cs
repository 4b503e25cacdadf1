// Stands in for the Unity player on the phone: the host's side of the device. The program that
// runs the game (or a test) sets the persistent folder, registers the stand-ins of the Java
// plug-ins, delivers the plug-ins' UnitySendMessage calls, injects input and reads back what the
// game asked of the device (quit, opened URLs).
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Host
    {
        private static readonly Dictionary<string, IJavaPlugin> s_JavaClasses = new Dictionary<string, IJavaPlugin>();
        private static string s_PersistentDataPath;

        /// <summary>The phone's app data folder (Application.persistentDataPath); a folder under the
        /// system's temp folder unless the host sets one. It is created when missing.</summary>
        public static string persistentDataPath
        {
            get
            {
                if (s_PersistentDataPath == null)
                {
                    persistentDataPath = Path.Combine(Path.GetTempPath(), "game-persistent");
                }
                return s_PersistentDataPath;
            }
            set
            {
                Directory.CreateDirectory(value);
                s_PersistentDataPath = value.Replace('\\', '/').TrimEnd('/');
            }
        }

        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;

        /// <summary>Set when the game called Application.Quit.</summary>
        public static bool quitRequested { get; set; }

        /// <summary>Each URL the game opened with Application.OpenURL, in order.</summary>
        public static readonly List<string> openedUrls = new List<string>();

        /// <summary>Registers the stand-in of a Java class (null removes it).</summary>
        public static void RegisterJavaClass(string javaClassName, IJavaPlugin plugin)
        {
            if (plugin == null)
            {
                s_JavaClasses.Remove(javaClassName);
            }
            else
            {
                s_JavaClasses[javaClassName] = plugin;
            }
        }

        internal static IJavaPlugin GetJavaClass(string javaClassName)
        {
            IJavaPlugin plugin;
            return javaClassName != null && s_JavaClasses.TryGetValue(javaClassName, out plugin) ? plugin : null;
        }

        /// <summary>What a Java plug-in's UnitySendMessage does: the active GameObject of that name
        /// gets SendMessage(method, arg).</summary>
        public static void UnitySendMessage(string objectName, string methodName, string arg)
        {
            GameObject go = GameObject.Find(objectName);
            if (go == null)
            {
                Debug.LogWarning("UnitySendMessage: object " + objectName + " not found");
                return;
            }
            go.SendMessage(methodName, arg);
        }

        public static void SetScreenSize(int width, int height)
        {
            Screen.width = width;
            Screen.height = height;
        }

        /// <summary>The fingers on the screen now (none when empty or null).</summary>
        public static void SetTouches(params Touch[] touches)
        {
            Input.SetTouches(touches);
        }

        public static void SetMousePosition(Vector3 position)
        {
            Input.mousePosition = position;
        }

        /// <summary>Presses (true) or releases (false) a mouse button.</summary>
        public static void SetMouseButton(int button, bool down)
        {
            Input.SetKey(KeyCode.Mouse0 + button, down);
        }

        /// <summary>Presses (true) or releases (false) a key.</summary>
        public static void SetKey(KeyCode key, bool down)
        {
            Input.SetKey(key, down);
        }

        /// <summary>A key pressed and let go: GetKeyDown and GetKeyUp see it.</summary>
        public static void PressKey(KeyCode key)
        {
            Input.SetKey(key, true);
            Input.SetKey(key, false);
        }

        public static void SetAxis(string axisName, float value)
        {
            Input.SetAxis(axisName, value);
        }

        public static void SetAcceleration(Vector3 acceleration)
        {
            Input.acceleration = acceleration;
        }
    }
}
