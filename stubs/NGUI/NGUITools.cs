// Stand-in for NGUITools (NGUI): the helper used to destroy UI objects.
using UnityEngine;

public static class NGUITools
{
	// Destroys at the end of the frame; a GameObject leaves its parent at once, so it no longer
	// shows among the parent's children.
	public static void Destroy(Object obj)
	{
		if (obj == null) return;
		GameObject go = obj as GameObject;
		if (go != null) go.transform.parent = null;
		Object.Destroy(obj);
	}
}
