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

	// The same call for a copy of owner (made by Instantiate): a target inside the copied
	// hierarchy becomes its copy, found by the same relative path; others are kept.
	internal EventDelegate CloneFor(Component owner, Component ownerCopy)
	{
		return new EventDelegate(Remap(mTarget, owner, ownerCopy), mMethodName);
	}

	static MonoBehaviour Remap(MonoBehaviour target, Component owner, Component ownerCopy)
	{
		if (target == null || owner == null || ownerCopy == null) return target;
		Transform from = owner.transform;
		// The nearest ancestor of the target (or itself) that is also owner or one of its ancestors.
		List<int> down = new List<int>();
		Transform common = target.transform;
		while (common != null && !from.IsChildOf(common)) {
			Transform parent = common.parent;
			if (parent == null) return target;
			down.Insert(0, IndexOf(parent, common));
			common = parent;
		}
		if (common == null) return target;
		int ups = 0;
		for (Transform t = from; t != common; t = t.parent) ++ups;

		Transform at = ownerCopy.transform;
		for (int i = 0; i < ups; ++i) {
			at = at.parent;
			if (at == null) return target;
		}
		foreach (int index in down) {
			if (index < 0 || index >= at.childCount) return target;
			at = at.GetChild(index);
		}
		Component[] same = target.GetComponents(target.GetType());
		Component[] copies = at.GetComponents(target.GetType());
		int k = Array.IndexOf(same, target);
		return k >= 0 && k < copies.Length ? (MonoBehaviour)copies[k] : target;
	}

	static int IndexOf(Transform parent, Transform child)
	{
		for (int i = 0; i < parent.childCount; ++i) {
			if (parent.GetChild(i) == child) return i;
		}
		return -1;
	}

	public override string ToString()
	{
		return (mTarget != null ? mTarget.GetType().Name : "null") + "/" + mMethodName;
	}
}
