// Stand-in for the Unity engine: SendMessage by method name through reflection, to every script
// on an active GameObject that has a method of that name.
using System.Reflection;

namespace UnityEngine
{
    internal static class Messages
    {
        // Returns whether some script had the method.
        internal static bool Send(GameObject go, string methodName, object value)
        {
            if (!go.activeInHierarchy) return false;
            bool received = false;
            foreach (Component c in go.components.ToArray())
            {
                if (!(c is MonoBehaviour mb) || mb.isDestroyed) continue;
                MethodInfo mi = value != null ? MonoBehaviour.FindMethod(mb.GetType(), methodName, 1) : null;
                if (mi != null && !mi.GetParameters()[0].ParameterType.IsInstanceOfType(value)) mi = null;
                mi = mi ?? MonoBehaviour.FindMethod(mb.GetType(), methodName, 0) ?? MonoBehaviour.FindMethod(mb.GetType(), methodName, 1);
                if (mi == null) continue;
                received = true;
                object[] args = mi.GetParameters().Length == 0 ? null : new[] { value };
                try { mi.Invoke(mb, args); }
                catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
                catch (System.ArgumentException e) { Debug.LogException(e); }
            }
            return received;
        }
    }
}
