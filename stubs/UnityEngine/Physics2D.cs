// Stand-in for Physics2D (UnityEngine): point queries, body integration and enter messages for new overlaps (no contact response).
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	public static class Physics2D
	{
		public const int DefaultRaycastLayers = -5;

		public static Vector2 gravity = new Vector2(0f, -9.81f);

		// Pairs that overlapped at the last step; enter messages go out only for new ones.
		static HashSet<Pair> s_touching = new HashSet<Pair>();

		public static Collider2D OverlapPoint(Vector2 point, int layerMask = DefaultRaycastLayers)
		{
			var all = OverlapPointAll(point, layerMask);
			return all.Length > 0 ? all[0] : null;
		}

		// Front-most first: lowest world z, then highest sortingOrder of the object's SpriteRenderer.
		public static Collider2D[] OverlapPointAll(Vector2 point, int layerMask = DefaultRaycastLayers)
		{
			var hits = new List<Collider2D>();
			foreach (var c in Collider2D.s_all.Live()) {
				if ((layerMask & (1 << c.gameObject.layer)) != 0 && c.OverlapPoint(point)) {
					hits.Add(c);
				}
			}
			var order = new Dictionary<Collider2D, int>();
			for (int i = 0; i < hits.Count; i++) {
				order[hits[i]] = i;
			}
			hits.Sort((a, b) => {
				int r = a.transform.position.z.CompareTo(b.transform.position.z);
				if (r == 0) {
					r = SortingOrder(b).CompareTo(SortingOrder(a));
				}
				return r != 0 ? r : order[a].CompareTo(order[b]);
			});
			return hits.ToArray();
		}

		static int SortingOrder(Collider2D c)
		{
			var sr = c.GetComponent<SpriteRenderer>();
			return sr ? sr.sortingOrder : 0;
		}

		// Engine.Step: move the bodies, then look for pairs that started to overlap.
		internal static void Step(float dt)
		{
			foreach (var rb in Rigidbody2D.s_all.Live()) {
				if (rb.gameObject.activeInHierarchy) {
					rb.Integrate(dt);
				}
			}

			var cols = new List<Collider2D>();
			var bodies = new List<Rigidbody2D>();
			var shapes = new List<Shape2D>();
			foreach (var c in Collider2D.s_all.Live()) {
				if (LeafUtil.ActiveAndEnabled(c)) {
					c.Fit();
					cols.Add(c);
					bodies.Add(c.attachedRigidbody);
					shapes.Add(c.Shape());
				}
			}

			var now = new HashSet<Pair>();
			var entered = new List<Pair>();
			for (int i = 0; i < cols.Count; i++) {
				for (int j = i + 1; j < cols.Count; j++) {
					var ra = bodies[i];
					var rb = bodies[j];
					// Only where a body is involved, and not two colliders of one body.
					if ((!ra && !rb) || (ra && (object)ra == (object)rb)) {
						continue;
					}
					if (!Shape2D.Overlap(shapes[i], shapes[j])) {
						continue;
					}
					var p = new Pair(cols[i], cols[j]);
					now.Add(p);
					if (!s_touching.Contains(p)) {
						entered.Add(p);
					}
				}
			}
			s_touching = now;

			foreach (var p in entered) {
				var a = p.a;
				var b = p.b;
				if (!a || !b) {
					continue;
				}
				if (a.isTrigger || b.isTrigger) {
					Send(a, "OnTriggerEnter2D", b);
					Send(b, "OnTriggerEnter2D", a);
				} else {
					var va = Velocity(a);
					var vb = Velocity(b);
					Send(a, "OnCollisionEnter2D", new Collision2D(b, new Vector2(vb.x - va.x, vb.y - va.y)));
					Send(b, "OnCollisionEnter2D", new Collision2D(a, new Vector2(va.x - vb.x, va.y - vb.y)));
				}
			}
		}

		static Vector2 Velocity(Collider2D c)
		{
			var rb = c.attachedRigidbody;
			return rb ? rb.velocity : Vector2.zero;
		}

		// To the collider's object, and to its body's object when that is another one.
		static void Send(Collider2D c, string message, object arg)
		{
			if (!c) {
				return;
			}
			var go = c.gameObject;
			var rb = c.attachedRigidbody;
			go.SendMessage(message, arg, SendMessageOptions.DontRequireReceiver);
			if (rb && rb.gameObject != go) {
				rb.gameObject.SendMessage(message, arg, SendMessageOptions.DontRequireReceiver);
			}
		}

		internal static void Reset()
		{
			s_touching = new HashSet<Pair>();
			gravity = new Vector2(0f, -9.81f);
		}

		// An unordered pair of colliders, compared by reference.
		struct Pair : System.IEquatable<Pair>
		{
			public readonly Collider2D a, b;

			public Pair(Collider2D a, Collider2D b)
			{
				this.a = a;
				this.b = b;
			}

			public bool Equals(Pair o)
			{
				return ((object)a == (object)o.a && (object)b == (object)o.b) || ((object)a == (object)o.b && (object)b == (object)o.a);
			}

			public override bool Equals(object o) { return o is Pair && Equals((Pair)o); }

			public override int GetHashCode()
			{
				return RuntimeHelpers.GetHashCode(a) ^ RuntimeHelpers.GetHashCode(b);
			}
		}
	}
}
