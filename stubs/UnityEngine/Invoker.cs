// Stand-in for the Unity engine: the pending Invoke/InvokeRepeating calls of MonoBehaviours, run on game time.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Invoker
    {
        private sealed class Entry
        {
            public MonoBehaviour target;
            public string method;
            public float at;
            public float repeat;
            public bool cancelled;
        }

        private static readonly List<Entry> entries = new List<Entry>();

        internal static void Add(MonoBehaviour target, string method, float delay, float repeat)
        {
            entries.Add(new Entry { target = target, method = method, at = Time.time + delay, repeat = repeat });
        }

        internal static void Cancel(MonoBehaviour target, string method)
        {
            foreach (Entry e in entries)
                if (ReferenceEquals(e.target, target) && (method == null || e.method == method)) e.cancelled = true;
            entries.RemoveAll(e => e.cancelled);
        }

        internal static void RunDue()
        {
            foreach (Entry e in entries.ToArray())
            {
                if (e.cancelled || e.at > Time.time) continue;
                if (e.target.isDestroyed) { e.cancelled = true; continue; }
                if (e.repeat > 0f) e.at += e.repeat;
                else e.cancelled = true;
                MethodInfo mi = MonoBehaviour.FindMethod(e.target.GetType(), e.method, 0);
                if (mi == null)
                {
                    Debug.LogError("Trying to Invoke method: " + e.target.GetType().Name + "." + e.method + " couldn't be called.");
                    continue;
                }
                try { mi.Invoke(e.target, null); }
                catch (TargetInvocationException ex) { Debug.LogException(ex.InnerException ?? ex); }
            }
            entries.RemoveAll(e => e.cancelled);
        }

        internal static void Clear() => entries.Clear();
    }
}
