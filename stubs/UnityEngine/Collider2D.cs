// Stand-in for Collider2D and BoxCollider2D (UnityEngine): world shapes for point tests and overlaps, default size from the sprite.
namespace UnityEngine
{
	public abstract class Collider2D : Behaviour
	{
		internal static readonly LeafRegistry<Collider2D> s_all = new LeafRegistry<Collider2D>();

		public bool isTrigger;

		// Local offset of the shape (Unity 4 calls it center on each collider).
		internal Vector2 m_offset;
		internal bool m_fitted;

		protected Collider2D()
		{
			s_all.Add(this);
		}

		internal override void OnCloned(Component source)
		{
			s_all.Add(this);
		}

		// Sent by the engine when the collider wakes (added to an active object, or the object activated).
		void Awake()
		{
			Fit();
		}

		public Vector2 offset {
			get { Fit(); return m_offset; }
			set { Fit(); m_offset = value; }
		}

		// The Rigidbody2D on this object or the nearest parent that has one.
		public Rigidbody2D attachedRigidbody {
			get {
				for (var t = transform; t != null; t = t.parent) {
					var rb = t.GetComponent<Rigidbody2D>();
					if (rb) {
						return rb;
					}
				}
				return null;
			}
		}

		// A disabled collider, or one on an inactive object, is not in the physics world.
		public bool OverlapPoint(Vector2 point)
		{
			if (!LeafUtil.ActiveAndEnabled(this)) {
				return false;
			}
			Fit();
			return Shape().Contains(point);
		}

		// Unity sizes a collider when it is added, from the object's sprite; here that happens when it wakes (or
		// on first use, if earlier), so a sprite set later doesn't resize it.
		internal void Fit()
		{
			if (m_fitted) {
				return;
			}
			m_fitted = true;
			var sr = gameObject != null ? GetComponent<SpriteRenderer>() : null;
			Sprite sp = sr ? sr.sprite : null;
			if (sp) {
				FitTo(sp.bounds.center, sp.bounds.size);
			} else {
				FitTo(Vector2.zero, new Vector2(1f, 1f));
			}
		}

		internal abstract void FitTo(Vector2 center, Vector2 size);

		internal abstract Shape2D Shape();

		// World placement: position, z angle (summed over the parents) and scale (multiplied over the parents).
		internal void WorldFrame(out Vector2 center, out float angle, out Vector2 scale)
		{
			float a = 0f, sx = 1f, sy = 1f;
			for (var t = transform; t != null; t = t.parent) {
				a += t.localEulerAngles.z;
				sx *= t.localScale.x;
				sy *= t.localScale.y;
			}
			angle = a * (float)(System.Math.PI / 180.0);
			scale = new Vector2(sx, sy);
			var p = transform.position;
			var o = Shape2D.Rotate(new Vector2(m_offset.x * sx, m_offset.y * sy), angle);
			center = new Vector2(p.x + o.x, p.y + o.y);
		}
	}

	public class BoxCollider2D : Collider2D
	{
		internal Vector2 m_size = new Vector2(1f, 1f);

		public Vector2 size {
			get { Fit(); return m_size; }
			set { Fit(); m_size = value; }
		}

		public Vector2 center {
			get { return offset; }
			set { offset = value; }
		}

		internal override void FitTo(Vector2 center, Vector2 size)
		{
			m_offset = center;
			m_size = size;
		}

		internal override Shape2D Shape()
		{
			Vector2 c, s;
			float a;
			WorldFrame(out c, out a, out s);
			return Shape2D.Box(c, System.Math.Abs(m_size.x * s.x) * 0.5f, System.Math.Abs(m_size.y * s.y) * 0.5f, a);
		}
	}

	// A world shape: an oriented box (centre, half sizes, angle in radians).
	internal struct Shape2D
	{
		public Vector2 c;
		public float hx, hy, angle;

		public static Shape2D Box(Vector2 c, float hx, float hy, float angle)
		{
			return new Shape2D { c = c, hx = hx, hy = hy, angle = angle };
		}

		public static Vector2 Rotate(Vector2 v, float a)
		{
			float cs = (float)System.Math.Cos(a), sn = (float)System.Math.Sin(a);
			return new Vector2(v.x * cs - v.y * sn, v.x * sn + v.y * cs);
		}

		// p in this box's own frame.
		Vector2 Local(Vector2 p)
		{
			return Rotate(new Vector2(p.x - c.x, p.y - c.y), -angle);
		}

		public bool Contains(Vector2 p)
		{
			var l = Local(p);
			return System.Math.Abs(l.x) <= hx && System.Math.Abs(l.y) <= hy;
		}

		public static bool Overlap(Shape2D a, Shape2D b)
		{
			// Separating axes of two oriented boxes.
			return !Separated(a, b, a.angle) && !Separated(a, b, a.angle + (float)System.Math.PI * 0.5f)
				&& !Separated(a, b, b.angle) && !Separated(a, b, b.angle + (float)System.Math.PI * 0.5f);
		}

		static bool Separated(Shape2D a, Shape2D b, float axisAngle)
		{
			var axis = new Vector2((float)System.Math.Cos(axisAngle), (float)System.Math.Sin(axisAngle));
			float d = System.Math.Abs((b.c.x - a.c.x) * axis.x + (b.c.y - a.c.y) * axis.y);
			return d > a.Extent(axis) + b.Extent(axis);
		}

		// Half the box's width along a unit axis.
		float Extent(Vector2 axis)
		{
			var ux = Rotate(new Vector2(1f, 0f), angle);
			var uy = Rotate(new Vector2(0f, 1f), angle);
			return hx * System.Math.Abs(ux.x * axis.x + ux.y * axis.y) + hy * System.Math.Abs(uy.x * axis.x + uy.y * axis.y);
		}
	}
}
