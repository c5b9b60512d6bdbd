// Stand-in for MeshFilter, MeshRenderer and BoxCollider (UnityEngine): plain components with no behaviour.
namespace UnityEngine
{
	public class MeshFilter : Component { }

	public class MeshRenderer : Renderer { }

	public class BoxCollider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public Vector3 center;
		public Vector3 size = new Vector3(1f, 1f, 1f);
	}
}
