// Stand-in for the Unity engine: MonoBehaviour. The engine calls its messages (Awake, OnEnable,
// Start, FixedUpdate, Update, LateUpdate, OnDisable, OnDestroy) by name through reflection, as Unity does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool enabledApplied;
        internal bool started;

        // Awake on first activation, then OnEnable when enabled.
        internal void Activate()
        {
            if (!awoken)
            {
                awoken = true;
                CallMessage("Awake");
                if (isDestroyed || !attachedTo.activeApplied) return;
            }
            if (enabled && !enabledApplied)
            {
                enabledApplied = true;
                CallMessage("OnEnable");
            }
        }

        internal void Deactivate()
        {
            if (enabledApplied)
            {
                enabledApplied = false;
                CallMessage("OnDisable");
            }
            Coroutine.StopAll(this);
        }

        internal void EnabledChanged()
        {
            if (!awoken || !attachedTo.activeApplied || isDestroyed) return;
            if (enabled && !enabledApplied)
            {
                enabledApplied = true;
                CallMessage("OnEnable");
            }
            else if (!enabled && enabledApplied)
            {
                enabledApplied = false;
                CallMessage("OnDisable");
            }
        }

        internal bool HasMessage(string name) => FindMethod(GetType(), name, 0) != null;

        // Calls a parameterless message if the script has one; an exception is logged, as Unity does.
        internal void CallMessage(string name)
        {
            MethodInfo mi = FindMethod(GetType(), name, 0);
            if (mi == null) return;
            try
            {
                object result = mi.Invoke(this, null);
                if (result is IEnumerator routine && name == "Start") StartCoroutine(routine);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
            }
        }

        private static readonly Dictionary<(Type, string, int), MethodInfo> methodCache = new Dictionary<(Type, string, int), MethodInfo>();

        // A method of that name with that many parameters (-1: any) declared in the script's classes, public or not.
        internal static MethodInfo FindMethod(Type type, string name, int parameterCount)
        {
            if (methodCache.TryGetValue((type, name, parameterCount), out MethodInfo cached)) return cached;
            MethodInfo found = null;
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && found == null; t = t.BaseType)
            {
                foreach (MethodInfo mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (mi.Name == name && !mi.IsGenericMethodDefinition && (parameterCount < 0 || mi.GetParameters().Length == parameterCount))
                    {
                        found = mi;
                        break;
                    }
                }
            }
            methodCache[(type, name, parameterCount)] = found;
            return found;
        }

        // ---- coroutines ----
        public Coroutine StartCoroutine(IEnumerator routine) => Coroutine.Start(this, routine, null);
        public Coroutine StartCoroutine(string methodName) => StartCoroutine(methodName, null);
        public Coroutine StartCoroutine(string methodName, object value)
        {
            MethodInfo mi = FindMethod(GetType(), methodName, value == null ? 0 : 1) ?? FindMethod(GetType(), methodName, -1);
            if (mi == null)
            {
                Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
                return null;
            }
            object[] args = mi.GetParameters().Length == 0 ? null : new[] { value };
            IEnumerator routine;
            try { routine = (IEnumerator)mi.Invoke(this, args); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); return null; }
            return Coroutine.Start(this, routine, methodName);
        }

        public void StopCoroutine(string methodName) => Coroutine.Stop(this, c => c.methodName == methodName);
        public void StopAllCoroutines() => Coroutine.StopAll(this);

        // ---- invokes, on game time ----
        public void Invoke(string methodName, float time) => Invoker.Add(this, methodName, time, -1f);
        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            if (repeatRate <= 1E-05f) throw new UnityException("Invoke repeat rate has to be larger than 0.00001F)");
            Invoker.Add(this, methodName, time, repeatRate);
        }
        public void CancelInvoke() => Invoker.Cancel(this, null);
        public void CancelInvoke(string methodName) => Invoker.Cancel(this, methodName);

        public static void print(object message) => Debug.Log(message);
    }
}
