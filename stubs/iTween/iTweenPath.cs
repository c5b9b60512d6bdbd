// Stand-in for iTweenPath (iTween Visual Path Editor): a named list of path nodes placed in a scene.
using System.Collections.Generic;
using UnityEngine;

public class iTweenPath : MonoBehaviour
{
	static readonly List<iTweenPath> mLive = new List<iTweenPath>();

	public string pathName = "";
	public List<Vector3> nodes = new List<Vector3>();

	void OnEnable()
	{
		if (!mLive.Contains(this)) mLive.Add(this);
	}

	void OnDisable()
	{
		mLive.Remove(this);
	}

	// The nodes of the enabled path with that name (case-insensitive), or null with a log line.
	public static Vector3[] GetPath(string requestedName)
	{
		iTweenPath path = Find(requestedName);
		if (path == null) {
			Debug.Log("No path named \"" + requestedName + "\" exists.");
			return null;
		}
		return path.nodes.ToArray();
	}

	// The same nodes, last first.
	public static Vector3[] GetPathReversed(string requestedName)
	{
		Vector3[] nodes = GetPath(requestedName);
		if (nodes != null) System.Array.Reverse(nodes);
		return nodes;
	}

	static iTweenPath Find(string requestedName)
	{
		mLive.RemoveAll(p => p == null);
		if (requestedName == null) return null;
		string key = requestedName.ToLowerInvariant();
		foreach (iTweenPath p in mLive) {
			if (p.pathName != null && p.pathName.ToLowerInvariant() == key) return p;
		}
		return null;
	}
}
