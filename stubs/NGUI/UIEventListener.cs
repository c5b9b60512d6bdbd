// Stand-in for UIEventListener (NGUI): forwards the click message of its object to a delegate.
using System;
using UnityEngine;

public class UIEventListener : MonoBehaviour
{
	public delegate void VoidDelegate(GameObject go);

	[NonSerialized] public VoidDelegate onClick;

	// The listener of the object, added if it has none.
	public static UIEventListener Get(GameObject go)
	{
		UIEventListener listener = go.GetComponent<UIEventListener>();
		if (listener == null) listener = go.AddComponent<UIEventListener>();
		return listener;
	}

	// Sent by UICamera.
	void OnClick()
	{
		if (onClick != null) onClick(gameObject);
	}
}
