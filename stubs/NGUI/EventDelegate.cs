// Stand-in for EventDelegate (NGUI): a target behaviour plus a method name, called by reflection.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

[Serializable]
public class EventDelegate
{
	public delegate void Callback();

	[SerializeField] MonoBehaviour mTarget;
	[SerializeField] string mMethodName;

	public EventDelegate(MonoBehaviour target, string methodName)
	{
		mTarget = target;
		mMethodName = methodName;
	}

	// Calls the target's parameterless method of that name (any access level, base classes too).
	// A destroyed target is skipped; a missing method is an error in the log.
	public bool Execute()
	{
		if (mTarget == null || string.IsNullOrEmpty(mMethodName)) return false;
		MethodInfo method = Find(mTarget.GetType(), mMethodName);
		if (method == null) {
			Debug.LogError("Could not find method '" + mMethodName + "' on " + mTarget.GetType());
			return false;
		}
		try {
			method.Invoke(mTarget, null);
		} catch (TargetInvocationException e) {
			System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
		}
		return true;
	}

	// Runs every delegate of the list; the list may change while it runs.
	public static void Execute(List<EventDelegate> list)
	{
		if (list == null) return;
		foreach (EventDelegate del in list.ToArray()) {
			if (del != null) del.Execute();
		}
	}

	static MethodInfo Find(Type type, string name)
	{
		const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		for (Type t = type; t != null; t = t.BaseType) {
			MethodInfo m = t.GetMethod(name, flags, null, Type.EmptyTypes, null);
			if (m != null) return m;
		}
		return null;
	}

	public override string ToString()
	{
		return (mTarget != null ? mTarget.GetType().Name : "null") + "/" + mMethodName;
	}
}
