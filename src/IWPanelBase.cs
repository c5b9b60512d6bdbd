using System;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Base of the NGUI panels (IWPanelUI, IWPanelSetting): shows and hides the panel and binds
/// child clicks to the panel's own methods by name.
/// </summary>
public class IWPanelBase : MonoBehaviour {

	/// <summary>
	/// A click on the child at childPath (NGUI's OnClick, through UIEventListener) calls this
	/// panel's method methodName, private ones included. The method is looked up when the click
	/// comes, so a name with no method binds anyway and only logs an error when clicked. Throws
	/// if the child is missing.
	/// </summary>
	protected void setUIButtonDelegate(string childPath, string methodName){
		GameObject node = transform.Find(childPath).gameObject;
		UIEventListener.Get(node).onClick += delegate(GameObject go) {
			CallByName(methodName);
		};
	}

	/// <summary>
	/// Shows the panel.
	/// </summary>
	public void Visible(){
		gameObject.SetActive(true);
	}

	/// <summary>
	/// Hides the panel.
	/// </summary>
	public void DisVisible(){
		gameObject.SetActive(false);
	}

	void CallByName(string methodName){
		const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		// Walks up from the panel's own class, as private methods of a base class are not
		// inherited.
		for (Type t = GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType) {
			MethodInfo m = t.GetMethod(methodName, flags, null, Type.EmptyTypes, null);
			if (m != null) {
				// Called through a delegate, so an exception in the handler is not wrapped.
				if (m.ReturnType == typeof(void)) ((Action)Delegate.CreateDelegate(typeof(Action), this, m))();
				else m.Invoke(this, null);
				return;
			}
		}
		Debug.LogError(GetType().Name + " has no method " + methodName + "() for a click");
	}
}
