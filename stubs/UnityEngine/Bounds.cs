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
	}
}
