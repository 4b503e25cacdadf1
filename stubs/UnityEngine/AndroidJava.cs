// Stands in for the Unity engine: AndroidJavaClass, the bridge to the phone's Java plug-ins. A
// call goes to the stand-in registered for that Java class with Host.RegisterJavaClass; a class
// with no stand-in throws UnityException, as on a phone without that plug-in.
using System;

namespace UnityEngine
{
    /// <summary>The host's stand-in for one Java class of a plug-in: takes a method name and its
    /// arguments, returns the method's result (null for void methods).</summary>
    public interface IJavaPlugin
    {
        object Call(string methodName, object[] args);
    }

    public class AndroidJavaClass : IDisposable
    {
        private readonly string m_ClassName;
        private readonly IJavaPlugin m_Plugin;

        public AndroidJavaClass(string className)
        {
            m_ClassName = className;
            m_Plugin = Host.GetJavaClass(className);
            if (m_Plugin == null)
            {
                throw new UnityException("java.lang.ClassNotFoundException: " + className);
            }
        }

        public void CallStatic(string methodName, params object[] args)
        {
            m_Plugin.Call(methodName, args ?? new object[0]);
        }

        public T CallStatic<T>(string methodName, params object[] args)
        {
            return Convert<T>(m_Plugin.Call(methodName, args ?? new object[0]));
        }

        public void Dispose()
        {
        }

        private static T Convert<T>(object result)
        {
            if (result == null)
            {
                return default(T);
            }
            if (result is T t)
            {
                return t;
            }
            return (T)System.Convert.ChangeType(result, typeof(T), System.Globalization.CultureInfo.InvariantCulture);
        }

        public override string ToString()
        {
            return m_ClassName;
        }
    }
}
