// Stand-in for UICamera (NGUI): turns mouse clicks on UI colliders into OnClick / OnDoubleClick messages.
using System.Collections.Generic;
using UnityEngine;

public class UICamera : MonoBehaviour
{
	const float DoubleClickTime = 0.25f;

	static readonly List<UICamera> mLive = new List<UICamera>();
	static GameObject mPressed;
	static Vector3 mPressPos;
	// NGUI's mouseClickThreshold: a press that moved further (a drag) is no click.
	const float ClickThreshold = 10f;
	static GameObject mLastClicked;
	static float mLastClickTime;

	void OnEnable()
	{
		if (!mLive.Contains(this)) mLive.Add(this);
	}

	void OnDisable()
	{
		mLive.Remove(this);
	}

	// Every UICamera gets Update; the first live one handles the mouse for all of them.
	void Update()
	{
		mLive.RemoveAll(c => c == null);
		if (mLive.Count == 0 || mLive[0] != this) return;

		if (Input.GetMouseButtonDown(0)) {
			mPressed = Raycast(Input.mousePosition);
			mPressPos = Input.mousePosition;
		}
		if (Input.GetMouseButtonUp(0)) {
			GameObject over = Raycast(Input.mousePosition);
			GameObject pressed = mPressed;
			mPressed = null;
			bool dragged = (Input.mousePosition - mPressPos).magnitude > ClickThreshold;
			if (pressed != null && over == pressed && !dragged) Click(pressed);
		}
	}

	// Stand-in only: sends what a click on go would: OnClick, and OnDoubleClick as well when
	// the previous click on the same object was less than 0.25 s ago.
	public static void Click(GameObject go)
	{
		if (go == null) return;
		float now = Time.realtimeSinceStartup;
		bool isDouble = mLastClicked != null && mLastClicked == go && now - mLastClickTime < DoubleClickTime;
		mLastClicked = go;
		mLastClickTime = now;
		go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
		if (isDouble && go != null) go.SendMessage("OnDoubleClick", SendMessageOptions.DontRequireReceiver);
	}

	// The front-most collider under the screen point, seen through the UI cameras (highest
	// camera depth first). NGUI widgets carry a 3D BoxCollider; 2D colliders count too.
	static GameObject Raycast(Vector3 screen)
	{
		mLive.RemoveAll(c => c == null);
		List<Camera> cams = new List<Camera>();
		foreach (UICamera ui in mLive) {
			if (!ui.enabled || !ui.gameObject.activeInHierarchy) continue;
			Camera cam = ui.GetComponent<Camera>();
			if (cam != null && cam.enabled && !cams.Contains(cam)) cams.Add(cam);
		}
		cams.Sort((a, b) => b.depth.CompareTo(a.depth));

		foreach (Camera cam in cams) {
			Vector3 origin = cam.ScreenToWorldPoint(new Vector3(screen.x, screen.y, 0f));
			Vector3 dir = cam.transform.forward;
			GameObject best = null;
			float bestDist = float.MaxValue;

			foreach (Object o in Object.FindObjectsOfType(typeof(BoxCollider))) {
				BoxCollider box = (BoxCollider)o;
				if (!Usable(cam, box.enabled, box.gameObject)) continue;
				float dist;
				if (HitBox(box, origin, dir, out dist) && dist < bestDist) {
					bestDist = dist;
					best = box.gameObject;
				}
			}
			foreach (Object o in Object.FindObjectsOfType(typeof(Collider2D))) {
				Collider2D col = (Collider2D)o;
				if (!Usable(cam, col.enabled, col.gameObject)) continue;
				// Where the view line meets the collider's plane.
				Vector3 p = origin;
				float dist = Vector3.Dot(col.transform.position - origin, dir);
				if (Mathf.Abs(dir.z) > 1e-6f) {
					float t = (col.transform.position.z - origin.z) / dir.z;
					p = origin + dir * t;
				}
				if (col.OverlapPoint(new Vector2(p.x, p.y)) && dist < bestDist) {
					bestDist = dist;
					best = col.gameObject;
				}
			}
			if (best != null) return best;
		}
		return null;
	}

	static bool Usable(Camera cam, bool enabled, GameObject go)
	{
		return enabled && go.activeInHierarchy && (cam.cullingMask & (1 << go.layer)) != 0;
	}

	// Line (origin + dir * t, any t) against the oriented box; dist is the entry t.
	static bool HitBox(BoxCollider box, Vector3 origin, Vector3 dir, out float dist)
	{
		dist = 0f;
		Transform tr = box.transform;
		Vector3 o = tr.InverseTransformPoint(origin);
		Vector3 d = tr.InverseTransformPoint(origin + dir) - o;
		Vector3 min = box.center - box.size * 0.5f;
		Vector3 max = box.center + box.size * 0.5f;
		float tMin = float.MinValue, tMax = float.MaxValue;
		if (!Slab(o.x, d.x, min.x, max.x, ref tMin, ref tMax)) return false;
		if (!Slab(o.y, d.y, min.y, max.y, ref tMin, ref tMax)) return false;
		if (!Slab(o.z, d.z, min.z, max.z, ref tMin, ref tMax)) return false;
		// The transform is affine, so t is also the distance along the world direction.
		dist = tMin;
		return true;
	}

	// Narrows [tMin, tMax] to where the line is between lo and hi on one axis.
	static bool Slab(float o, float d, float lo, float hi, ref float tMin, ref float tMax)
	{
		if (Mathf.Abs(d) < 1e-6f) return o >= lo && o <= hi;
		float t1 = (lo - o) / d;
		float t2 = (hi - o) / d;
		if (t1 > t2) { float s = t1; t1 = t2; t2 = s; }
		if (t1 > tMin) tMin = t1;
		if (t2 < tMax) tMax = t2;
		return tMin <= tMax;
	}
}
