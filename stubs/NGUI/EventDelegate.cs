// Replaces the NGUI plug-in's EventDelegate: a callback kept in a list (a button's onClick, a
// toggle's onChange, an input's onSubmit...), given either as a delegate or as a target component
// and a method name that is found by reflection when it runs (with the arguments set for it, as a
// list item's button that hands its item to the handler).
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

[System.Serializable]
public class EventDelegate
{
	public delegate void Callback();

	[SerializeField] MonoBehaviour mTarget;
	[SerializeField] string mMethodName;
	[SerializeField] Parameter[] mParameters;

	/// <summary>An argument of the method: the object set in the inspector (a component is found on a
	/// GameObject when the method asks for one).</summary>
	[System.Serializable]
	public class Parameter
	{
		public Object obj;
	}

	[System.NonSerialized] Callback mCachedCallback;

	public EventDelegate() { }

	public EventDelegate(Callback call)
	{
		mCachedCallback = call;
		mTarget = call != null ? call.Target as MonoBehaviour : null;
		mMethodName = call != null ? call.Method.Name : null;
	}

	public EventDelegate(MonoBehaviour target, string methodName)
	{
		mTarget = target;
		mMethodName = methodName;
	}

	/// <summary>Runs the callback, if there is one.</summary>
	public void Execute()
	{
		if (mCachedCallback == null && mTarget != null && !string.IsNullOrEmpty(mMethodName))
		{
			MethodInfo method = FindMethod(mTarget.GetType(), mMethodName);
			if (method == null)
			{
				Debug.LogError("Could not find method '" + mMethodName + "' on " + mTarget.GetType());
				return;
			}
			ParameterInfo[] infos = method.GetParameters();
			if (infos.Length == 0)
				mCachedCallback = (Callback)System.Delegate.CreateDelegate(typeof(Callback), mTarget, method);
			else
			{
				// The arguments set for it; NGUI's unset ones are the defaults of their types.
				object target = mTarget;
				object[] args = new object[infos.Length];
				for (int i = 0; i < args.Length; i++)
				{
					Object o = mParameters != null && i < mParameters.Length ? mParameters[i].obj : null;
					args[i] = o is GameObject && typeof(Component).IsAssignableFrom(infos[i].ParameterType) ? ((GameObject)o).GetComponent(infos[i].ParameterType)
						: o != null ? o : infos[i].ParameterType.IsValueType ? System.Activator.CreateInstance(infos[i].ParameterType) : null;
				}
				mCachedCallback = () => method.Invoke(target, args);
			}
		}
		if (mCachedCallback != null) mCachedCallback();
	}

	/// <summary>The void method of that name, one without parameters first.</summary>
	static MethodInfo FindMethod(System.Type type, string name)
	{
		for (System.Type t = type; t != null; t = t.BaseType)
		{
			MethodInfo m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, System.Type.EmptyTypes, null);
			if (m != null && m.ReturnType == typeof(void)) return m;
		}
		for (System.Type t = type; t != null; t = t.BaseType)
			foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				if (m.Name == name && m.ReturnType == typeof(void)) return m;
		return null;
	}

	public override bool Equals(object obj)
	{
		if (obj is Callback)
		{
			Callback call = (Callback)obj;
			if (call.Equals(mCachedCallback)) return true;
			return mTarget != null && ReferenceEquals(call.Target, mTarget) && call.Method.Name == mMethodName;
		}
		EventDelegate del = obj as EventDelegate;
		if (del == null) return false;
		if (mCachedCallback != null && del.mCachedCallback != null) return mCachedCallback.Equals(del.mCachedCallback);
		return ReferenceEquals(mTarget, del.mTarget) && mMethodName == del.mMethodName;
	}

	public override int GetHashCode()
	{
		return mMethodName != null ? mMethodName.GetHashCode() : 0;
	}

	/// <summary>Runs every delegate of the list in order.</summary>
	public static void Execute(List<EventDelegate> list)
	{
		if (list == null) return;
		for (int i = 0; i < list.Count; )
		{
			EventDelegate del = list[i];
			if (del == null)
			{
				list.RemoveAt(i);
				continue;
			}
			del.Execute();
			if (i >= list.Count) break;
			if (list[i] != del) continue;
			i++;
		}
	}

	/// <summary>Replaces the list's contents with the one callback.</summary>
	public static void Set(List<EventDelegate> list, Callback callback)
	{
		if (list == null) return;
		list.Clear();
		list.Add(new EventDelegate(callback));
	}

	/// <summary>Adds the callback unless the list already holds it.</summary>
	public static void Add(List<EventDelegate> list, Callback callback)
	{
		if (list == null) return;
		foreach (EventDelegate d in list)
		{
			if (d != null && d.Equals(callback)) return;
		}
		list.Add(new EventDelegate(callback));
	}
}
