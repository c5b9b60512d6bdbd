// Stand-in for Camera (UnityEngine): orthographic screen/world maths over the full screen; the camera is taken to look along +z unrotated.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		static readonly LeafRegistry<Camera> s_all = new LeafRegistry<Camera>();

		public bool orthographic = true;
		public float orthographicSize = 5f;
		public float depth;
		public int cullingMask = -1;

		public Camera()
		{
			s_all.Add(this);
		}

		internal override void OnCloned(Component source)
		{
			s_all.Add(this);
		}

		// Screen.width / Screen.height.
		public float aspect {
			get { return (float)Screen.width / Screen.height; }
		}

		// The first enabled camera on an active object tagged "MainCamera".
		public static Camera main {
			get {
				foreach (var c in s_all.Live()) {
					if (LeafUtil.ActiveAndEnabled(c) && c.gameObject.tag == "MainCamera") {
						return c;
					}
				}
				return null;
			}
		}

		public static Camera[] allCameras {
			get {
				var list = new List<Camera>();
				foreach (var c in s_all.Live()) {
					if (LeafUtil.ActiveAndEnabled(c)) {
						list.Add(c);
					}
				}
				return list.ToArray();
			}
		}

		float HalfHeight { get { return orthographicSize; } }
		float HalfWidth { get { return orthographicSize * aspect; } }

		// Screen pixels (origin bottom-left) to world; world z = camera z + screen z.
		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			return ViewportToWorldPoint(new Vector3(position.x / Screen.width, position.y / Screen.height, position.z));
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			var v = WorldToViewportPoint(position);
			return new Vector3(v.x * Screen.width, v.y * Screen.height, v.z);
		}

		public Vector3 ViewportToWorldPoint(Vector3 position)
		{
			var c = transform.position;
			return new Vector3(c.x + (position.x * 2f - 1f) * HalfWidth, c.y + (position.y * 2f - 1f) * HalfHeight, c.z + position.z);
		}

		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			var c = transform.position;
			return new Vector3((position.x - c.x) / HalfWidth * 0.5f + 0.5f, (position.y - c.y) / HalfHeight * 0.5f + 0.5f, position.z - c.z);
		}

		internal static void Reset()
		{
			s_all.Clear();
		}
	}
}
