using System;
using System.Collections.Generic;

/// <summary>
/// The app's event hub: listeners by int id, Broadcast calls them at once, in the order they were
/// added. Plain C#, so it exists before any scene object and during teardown.
/// </summary>
public class IWGameEventMgr {

	public delegate void VoidDelegate(IWGameEvent e);

	private static IWGameEventMgr m_Instance = null;
	public static IWGameEventMgr Instance {
		get {
			if (m_Instance == null) m_Instance = new IWGameEventMgr();
			return m_Instance;
		}
	}

	private Dictionary<int, List<VoidDelegate>> m_Listeners = new Dictionary<int, List<VoidDelegate>>();

	/// <summary>
	/// Adds a listener; adding one twice makes it called twice, as with a C# event.
	/// </summary>
	public void AddListener(int id, VoidDelegate call){
		if (call == null) return;
		List<VoidDelegate> list;
		if (!m_Listeners.TryGetValue(id, out list)) {
			list = new List<VoidDelegate>();
			m_Listeners.Add(id, list);
		}
		list.Add(call);
	}

	/// <summary>
	/// Removes the last added listener with the same target and method. A listener wrapped in
	/// another delegate (new VoidDelegate(callbackEvent), IWSoundListenerEvent) is compared by
	/// the delegate it wraps, so a fresh wrapper still finds it.
	/// </summary>
	public void RemoveListener(int id, VoidDelegate call){
		if (call == null) return;
		List<VoidDelegate> list;
		if (!m_Listeners.TryGetValue(id, out list)) return;
		for (int i = list.Count - 1; i >= 0; --i) {
			if (SameHandler(list[i], call)) {
				list.RemoveAt(i);
				break;
			}
		}
		if (list.Count == 0) m_Listeners.Remove(id);
	}

	/// <summary>
	/// Calls every listener of the id before returning, over a copy of the list: listeners may add,
	/// remove or broadcast meanwhile; one removed during the broadcast still gets this one, as with
	/// a C# event. Listeners whose object was destroyed without removing them are dropped.
	/// </summary>
	public void Broadcast(int id, params object[] args){
		List<VoidDelegate> list;
		if (!m_Listeners.TryGetValue(id, out list)) return;
		VoidDelegate[] calls = list.ToArray();
		IWGameEvent e = new IWGameEvent(args);
		for (int i = 0; i < calls.Length; ++i) {
			if (IsDestroyed(calls[i])) {
				RemoveListener(id, calls[i]);
				continue;
			}
			calls[i](e);
		}
	}

	// The delegate a wrapper calls: new VoidDelegate(d) targets d and its Invoke.
	static Delegate Unwrap(Delegate d){
		Delegate inner = d.Target as Delegate;
		while (inner != null && d.Method.Name == "Invoke") {
			d = inner;
			inner = d.Target as Delegate;
		}
		return d;
	}

	static bool SameHandler(Delegate a, Delegate b){
		a = Unwrap(a);
		b = Unwrap(b);
		return ReferenceEquals(a.Target, b.Target) && a.Method.Equals(b.Method);
	}

	// True when the listener's owner is a Unity object that no longer exists.
	static bool IsDestroyed(Delegate d){
		UnityEngine.Object o = Unwrap(d).Target as UnityEngine.Object;
		return !ReferenceEquals(o, null) && o == null;
	}
}
