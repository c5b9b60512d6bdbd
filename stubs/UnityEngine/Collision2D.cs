// Stand-in for Collision2D (UnityEngine): the other side of a collision, as sent with OnCollisionEnter2D.
namespace UnityEngine
{
	public class Collision2D
	{
		internal Collision2D(Collider2D other, Vector2 relativeVelocity)
		{
			collider = other;
			rigidbody = other.attachedRigidbody;
			this.relativeVelocity = relativeVelocity;
		}

		public Collider2D collider { get; private set; }
		public Rigidbody2D rigidbody { get; private set; }
		public Vector2 relativeVelocity { get; private set; }
		public GameObject gameObject { get { return collider ? collider.gameObject : null; } }
		public Transform transform { get { return collider ? collider.transform : null; } }
	}
}
