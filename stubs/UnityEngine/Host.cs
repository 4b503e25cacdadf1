// Stands in for the Unity player on the phone: the host's side of the device. The program that
// runs the game (or a test) sets the persistent folder, registers the stand-ins of the Java
// plug-ins and delivers the plug-ins' UnitySendMessage calls.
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

        /// <summary>Set by Application.Quit: the game has ended, as an app the phone closes. No frame runs
        /// after it, and the host stops (the player ends, its servers with it); a new start clears it.</summary>
        public static bool hasQuit { get; internal set; }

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

        /// <summary>Presses a key of the phone (the back key is KeyCode.Escape): it is down during the next frame.</summary>
        public static void PressKey(KeyCode key)
        {
            Input.keysDown.Add(key);
        }

        /// <summary>Puts the finger of a tap or drag at this point of the screen, in pixels: Input.mousePosition follows it.</summary>
        public static void MoveFinger(Vector2 screenPos)
        {
            Input.mousePosition = new Vector3(screenPos.x, screenPos.y, 0f);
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
    }
}
