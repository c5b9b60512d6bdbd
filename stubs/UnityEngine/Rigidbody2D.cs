// Stand-in for Rigidbody2D (UnityEngine): velocity, spin, gravity and forces, integrated by Physics2D.Step; no collision response.
namespace UnityEngine
{
	public class Rigidbody2D : Component
	{
		internal static readonly LeafRegistry<Rigidbody2D> s_all = new LeafRegistry<Rigidbody2D>();

		// Unity applies a force over one fixed step (Time.fixedDeltaTime, 0.02 s by default).
		internal const float ForceStep = 0.02f;

		public Vector2 velocity;
		public float angularVelocity;   // degrees per second
		public float gravityScale = 1f;
		public bool isKinematic;
		public float mass = 1f;
		public float drag;
		public float angularDrag = 0.05f;

		internal Vector2 m_force;

		public Rigidbody2D()
		{
			s_all.Add(this);
		}

		internal override void OnCloned(Component source)
		{
			s_all.Add(this);
			m_force = Vector2.zero;
		}

		// ForceMode2D.Force: the next step adds force / mass * 0.02 s to the velocity.
		public void AddForce(Vector2 force)
		{
			m_force = new Vector2(m_force.x + force.x, m_force.y + force.y);
		}

		internal void Integrate(float dt)
		{
			var f = m_force;
			m_force = Vector2.zero;
			if (isKinematic || dt <= 0f) {
				return;
			}
			var g = Physics2D.gravity;
			float m = mass > 0f ? mass : 1f;
			float vx = velocity.x + (g.x * gravityScale) * dt + f.x / m * ForceStep;
			float vy = velocity.y + (g.y * gravityScale) * dt + f.y / m * ForceStep;
			if (drag > 0f) {
				float k = 1f / (1f + dt * drag);
				vx *= k;
				vy *= k;
			}
			velocity = new Vector2(vx, vy);
			if (vx != 0f || vy != 0f) {
				var p = transform.position;
				transform.position = new Vector3(p.x + vx * dt, p.y + vy * dt, p.z);
			}
			if (angularVelocity != 0f) {
				transform.Rotate(new Vector3(0f, 0f, angularVelocity * dt));
				if (angularDrag > 0f) {
					angularVelocity *= 1f / (1f + dt * angularDrag);
				}
			}
		}
	}
}
