// Stand-in for Animator and AnimatorStateInfo (UnityEngine): named states with a length, loop and follow-on state, set up by the host in place of the controller asset.
using System.Collections.Generic;

namespace UnityEngine
{
	public struct AnimatorStateInfo
	{
		internal int m_nameHash;
		internal float m_normalizedTime, m_length;
		internal bool m_loop;

		public int nameHash { get { return m_nameHash; } }
		public float normalizedTime { get { return m_normalizedTime; } }
		public float length { get { return m_length; } }
		public bool loop { get { return m_loop; } }

		// True for "name" and for "<Layer>.name" (StringToHash ignores the layer part).
		public bool IsName(string name)
		{
			return Animator.StringToHash(name) == m_nameHash;
		}
	}

	// Unity 4's names: BasedOnRenderers stops the animator while none of its renderers is seen by a camera.
	public enum AnimatorCullingMode { AlwaysAnimate = 0, BasedOnRenderers = 1 }

	public class Animator : Behaviour
	{
		static readonly LeafRegistry<Animator> s_all = new LeafRegistry<Animator>();

		class EventDef
		{
			public float time;
			public string function;
			public object arg;
		}

		class StateDef
		{
			public string name;
			public int hash;
			public float length;
			public bool loop;
			public string next;
			public List<EventDef> events = new List<EventDef>();

			public StateDef Copy()
			{
				var s = (StateDef)MemberwiseClone();
				s.events = new List<EventDef>(events);
				return s;
			}
		}

		class Layer
		{
			public List<StateDef> states = new List<StateDef>();
			public StateDef defaultState;
			// Runtime.
			public StateDef current;
			public double time;             // seconds into the current state (double: whole frames add up to a clip's length)
			public float firedTo;           // normalized time up to which events were sent
			public bool firedInclusive;     // a mark exactly at firedTo is still due (just entered)
			public bool hasPending;
			public StateDef pending;
			public float pendingTime;

			public Layer Copy()
			{
				var l = new Layer();
				foreach (var s in states) {
					var c = s.Copy();
					l.states.Add(c);
					if (s == defaultState) {
						l.defaultState = c;
					}
				}
				return l;
			}

			public StateDef Find(string name)
			{
				int h = StringToHash(name);
				return states.Find(s => s.hash == h);
			}

			public StateDef Find(int hash)
			{
				return states.Find(s => s.hash == hash);
			}
		}

		List<Layer> m_layers = new List<Layer>();
		bool m_restart = true;   // start over from the default states when next enabled

		public float speed = 1f;
		public AnimatorCullingMode cullingMode = AnimatorCullingMode.AlwaysAnimate;

		public Animator()
		{
			s_all.Add(this);
		}

		internal override void OnCloned(Component source)
		{
			s_all.Add(this);
			var old = m_layers;
			m_layers = new List<Layer>();
			foreach (var l in old) {
				m_layers.Add(l.Copy());
			}
			m_restart = true;
		}

		// Sent by the engine. Activating the object (not merely enabling the component) starts every layer over
		// from its default state.
		void OnEnable()
		{
			if (!m_restart) {
				return;
			}
			m_restart = false;
			foreach (var l in m_layers) {
				if (l.defaultState != null) {
					Enter(l, l.defaultState, 0f);
				}
			}
		}

		void OnDisable()
		{
			if (!gameObject.activeInHierarchy) {
				m_restart = true;
			}
		}

		// --- stand-in-only builder calls (the controller asset) ---
		public void AddState(string name, float length = 1f, bool loop = false, string next = null, int layer = 0)
		{
			var l = LayerAt(layer, true);
			var old = l.Find(name);
			if (old != null) {
				l.states.Remove(old);
			}
			var s = new StateDef { name = name, hash = StringToHash(name), length = length > 0f ? length : 1f / 60f, loop = loop, next = next };
			l.states.Add(s);
			if (l.defaultState == null || l.defaultState == old) {
				l.defaultState = s;
			}
		}

		// An animation event: `function` is sent to this object each time the state's time passes the mark.
		public void AddEvent(string state, float normalizedTime, string function, object arg = null)
		{
			foreach (var l in m_layers) {
				var s = l.Find(state);
				if (s != null) {
					s.events.Add(new EventDef { time = normalizedTime, function = function, arg = arg });
					return;
				}
			}
			Debug.LogWarning("Animator " + name + ": no state " + state + " for event " + function);
		}

		Layer LayerAt(int layer, bool create)
		{
			if (layer < 0) {
				return null;
			}
			while (create && m_layers.Count <= layer) {
				m_layers.Add(new Layer());
			}
			return layer < m_layers.Count ? m_layers[layer] : null;
		}

		// --- Unity API ---
		public int layerCount { get { return m_layers.Count; } }

		// Any stable hash; a layer prefix ("Base Layer.") is ignored, so "run" and "Base Layer.run" are one name.
		public static int StringToHash(string name)
		{
			if (name == null) {
				return 0;
			}
			int dot = name.LastIndexOf('.');
			if (dot >= 0) {
				name = name.Substring(dot + 1);
			}
			uint h = 2166136261;
			foreach (char c in name) {
				h = (h ^ c) * 16777619;
			}
			return (int)h;
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			var l = LayerAt(layerIndex, false);
			if (l == null) {
				return new AnimatorStateInfo();
			}
			Begin(l);
			var s = l.current;
			if (s == null) {
				return new AnimatorStateInfo();
			}
			return new AnimatorStateInfo { m_nameHash = s.hash, m_normalizedTime = (float)(l.time / s.length), m_length = s.length, m_loop = s.loop };
		}

		// Stand-in only: the name of the current state, for the host's `show`.
		public string CurrentStateName(int layerIndex = 0)
		{
			var l = LayerAt(layerIndex, false);
			return l == null || l.current == null ? null : l.current.name;
		}

		// Takes effect at the animator's next update. Without a time, a state already playing is not restarted.
		public void Play(string stateName, int layer = -1, float normalizedTime = float.NegativeInfinity)
		{
			Request(StringToHash(stateName), stateName, layer, normalizedTime);
		}

		// No blending: the same as Play.
		public void CrossFade(string stateName, float transitionDuration, int layer = -1, float normalizedTime = float.NegativeInfinity)
		{
			Request(StringToHash(stateName), stateName, layer, normalizedTime);
		}

		void Request(int hash, string label, int layer, float normalizedTime)
		{
			for (int i = 0; i < m_layers.Count; i++) {
				if (layer >= 0 && i != layer) {
					continue;
				}
				var s = m_layers[i].Find(hash);
				if (s != null) {
					var l = m_layers[i];
					l.hasPending = true;
					l.pending = s;
					l.pendingTime = normalizedTime;
					return;
				}
			}
			Debug.LogWarning("Animator " + name + ": no state " + label + (layer >= 0 ? " on layer " + layer : ""));
		}

		// No blending: a layer's weight changes nothing here.
		public void SetLayerWeight(int layerIndex, float weight)
		{
		}

		// No parameter drives a transition here: the value is not kept.
		public void SetFloat(string name, float value) { }

		// --- frame hook (Engine.Step, after coroutines) ---
		internal static void UpdateAll(float dt)
		{
			foreach (var a in s_all.Live()) {
				if (a) {
					a.Tick(dt);
				}
			}
		}

		internal static void Reset()
		{
			s_all.Clear();
		}

		void Begin(Layer l)
		{
			if (l.current == null && l.defaultState != null) {
				Enter(l, l.defaultState, 0f);
			}
		}

		static void Enter(Layer l, StateDef s, float seconds)
		{
			l.current = s;
			l.time = seconds;
			l.firedTo = seconds / s.length;
			l.firedInclusive = true;
		}

		void Tick(float dt)
		{
			if (!enabled || !gameObject.activeInHierarchy) {
				return;
			}
			if (cullingMode == AnimatorCullingMode.BasedOnRenderers && !Seen()) {
				return;
			}
			foreach (var l in m_layers.ToArray()) {
				Begin(l);
				if (l.hasPending) {
					l.hasPending = false;
					var s = l.pending;
					if (!float.IsNegativeInfinity(l.pendingTime)) {
						Enter(l, s, l.pendingTime * s.length);
					} else if (s != l.current) {
						Enter(l, s, 0f);
					}
				}
				if (l.current == null) {
					continue;
				}
				l.time += dt * speed;
				if (l.time < 0f) {
					l.time = 0f;
				}
				Fire(l);
				if (!this) {
					return;
				}
				if (!l.current.loop && l.current.next != null && l.time / l.current.length >= 1f) {
					// A finished clip with a follow-on state: that state starts at 0 in this update.
					var n = l.Find(l.current.next);
					if (n != null) {
						Enter(l, n, 0f);
					}
				}
			}
		}

		// Whether a camera that draws its layer sees the sprite of an enabled renderer of this object or below it.
		bool Seen()
		{
			foreach (var r in GetComponentsInChildren<SpriteRenderer>()) {
				if (!r.enabled || r.sprite == null) {
					continue;
				}
				var b = r.sprite.bounds;
				Vector3 c = r.transform.TransformPoint(b.center), k = r.transform.lossyScale;
				foreach (var cam in Camera.allCameras) {
					if ((cam.cullingMask & (1 << r.gameObject.layer)) == 0) {
						continue;
					}
					var v = cam.WorldToViewportPoint(c);
					float ex = Mathf.Abs(b.extents.x * k.x) / (2f * cam.orthographicSize * cam.aspect);
					float ey = Mathf.Abs(b.extents.y * k.y) / (2f * cam.orthographicSize);
					if (Mathf.Abs(v.x - 0.5f) < 0.5f + ex && Mathf.Abs(v.y - 0.5f) < 0.5f + ey) {
						return true;
					}
				}
			}
			return false;
		}

		// Sends the events whose marks the state's time passed since the last update (every cycle when it loops).
		void Fire(Layer l)
		{
			var s = l.current;
			float from = l.firedTo, to = (float)(l.time / s.length);
			bool inclusive = l.firedInclusive;
			l.firedTo = to;
			l.firedInclusive = false;
			if (s.events.Count == 0 || to < from) {
				return;
			}
			foreach (var e in s.events.ToArray()) {
				int k0 = s.loop ? (int)System.Math.Floor(from) : 0;
				int k1 = s.loop ? (int)System.Math.Floor(to) : 0;
				for (int k = k0; k <= k1; k++) {
					float m = e.time + k;
					if ((m > from || (inclusive && m == from)) && m <= to) {
						if (!this) {
							return;
						}
						if (e.arg != null) {
							gameObject.SendMessage(e.function, e.arg, SendMessageOptions.DontRequireReceiver);
						} else {
							gameObject.SendMessage(e.function, SendMessageOptions.DontRequireReceiver);
						}
					}
				}
			}
		}
	}
}
