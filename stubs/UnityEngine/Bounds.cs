// Stand-in for Bounds (UnityEngine): an axis-aligned box by centre and size.
namespace UnityEngine
{
	public struct Bounds
	{
		public Bounds(Vector3 center, Vector3 size)
		{
			this.center = center;
			this.size = size;
		}

		public Vector3 center { get; set; }
		public Vector3 size { get; set; }
		public Vector3 extents { get { return new Vector3(size.x * 0.5f, size.y * 0.5f, size.z * 0.5f); } }
		public Vector3 min { get { var e = extents; return new Vector3(center.x - e.x, center.y - e.y, center.z - e.z); } }
		public Vector3 max { get { var e = extents; return new Vector3(center.x + e.x, center.y + e.y, center.z + e.z); } }

		public bool Contains(Vector3 p)
		{
			var a = min;
			var b = max;
			return p.x >= a.x && p.x <= b.x && p.y >= a.y && p.y <= b.y && p.z >= a.z && p.z <= b.z;
		}
	}
}
