// Stand-in for iTween (Pixelplacement iTween): the path interpolation the scripts call.
using System;
using UnityEngine;

public static class iTween
{
	// The point at percent (clamped to 0..1) along a Catmull-Rom spline through every node.
	// The ends get a mirrored control point; a closed path (first node == last node) wraps around.
	public static Vector3 PointOnPath(Vector3[] path, float percent)
	{
		if (path == null || path.Length == 0) throw new ArgumentException("PointOnPath needs at least one node", "path");
		if (path.Length == 1) return path[0];

		Vector3[] pts = ControlPoints(path);
		percent = Mathf.Clamp01(percent);
		int sections = pts.Length - 3;
		int cur = Mathf.Min(Mathf.FloorToInt(percent * sections), sections - 1);
		float u = percent * sections - cur;

		Vector3 a = pts[cur];
		Vector3 b = pts[cur + 1];
		Vector3 c = pts[cur + 2];
		Vector3 d = pts[cur + 3];
		return 0.5f * (
			(-a + 3f * b - 3f * c + d) * (u * u * u)
			+ (2f * a - 5f * b + 4f * c - d) * (u * u)
			+ (-a + c) * u
			+ 2f * b);
	}

	// The nodes with one extra control point at each end.
	static Vector3[] ControlPoints(Vector3[] path)
	{
		int n = path.Length;
		Vector3[] pts = new Vector3[n + 2];
		Array.Copy(path, 0, pts, 1, n);
		if (n > 2 && path[0] == path[n - 1]) {
			pts[0] = path[n - 2];
			pts[n + 1] = path[1];
		} else {
			pts[0] = path[0] + (path[0] - path[1]);
			pts[n + 1] = path[n - 1] + (path[n - 1] - path[n - 2]);
		}
		return pts;
	}
}
