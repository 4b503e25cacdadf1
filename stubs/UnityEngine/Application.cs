// Stands in for the Unity engine: Application, as on an Android phone. dataPath is the
// repository's src folder, streamingAssetsPath its StreamingAssets folder, persistentDataPath
// the folder the host gives (Host.persistentDataPath). The phone is on a local network; Quit ends the
// game as the phone closes an app (Host.hasQuit: no frame runs after it); there is no browser to open here.
// (Level loading is in the engine's other part.)
using System;
using System.IO;

namespace UnityEngine
{
    public partial class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        private static string s_DataPath;

        public static event LogCallback logMessageReceived;

        /// <summary>Raised by Debug.Log* for each message.</summary>
        public static void CallLogCallback(string condition, string stackTrace, LogType type)
        {
            LogCallback handler = logMessageReceived;
            if (handler != null)
            {
                handler(condition, stackTrace, type);
            }
        }

        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }

        public static bool isPlaying { get { return true; } }

        public static int targetFrameRate { get; set; } = -1;

        public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }

        /// <summary>The folder that holds src/Game.csproj, found upwards from the program's folder.</summary>
        public static string dataPath
        {
            get
            {
                if (s_DataPath == null)
                {
                    string dir = AppContext.BaseDirectory;
                    while (dir != null && !File.Exists(Path.Combine(dir, "src", "Game.csproj")))
                    {
                        dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
                    }
                    s_DataPath = dir == null ? AppContext.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar) : Path.Combine(dir, "src");
                    s_DataPath = s_DataPath.Replace('\\', '/');
                }
                return s_DataPath;
            }
        }

        public static string streamingAssetsPath { get { return dataPath + "/StreamingAssets"; } }

        public static string persistentDataPath { get { return Host.persistentDataPath; } }

        public static void Quit()
        {
            Host.hasQuit = true;
        }

        public static void OpenURL(string url)
        {
        }
    }
}
