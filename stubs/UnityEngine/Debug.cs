// Stand-in for the Unity engine: Debug. Each message raises Application.logMessageReceived
// (the host prints or collects them); nothing is written by the engine itself.
using System;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message) => Write(message, LogType.Log);
        public static void LogFormat(string format, params object[] args) => Write(string.Format(format, args), LogType.Log);
        public static void LogWarning(object message) => Write(message, LogType.Warning);
        public static void LogError(object message) => Write(message, LogType.Error);
        public static void LogErrorFormat(string format, params object[] args) => Write(string.Format(format, args), LogType.Error);
        public static void LogException(Exception exception) => Application.CallLogCallback(exception.GetType().Name + ": " + exception.Message, exception.StackTrace ?? "", LogType.Exception);

        private static void Write(object message, LogType type)
            => Application.CallLogCallback(message == null ? "Null" : message.ToString(), "", type);
    }
}
