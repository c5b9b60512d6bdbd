// Stand-in for Component (UnityEngine): something attached to a GameObject; forwards to it.
namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject m_GameObject;
		/// Lifecycle bookkeeping kept by Engine: Awake sent, OnEnable sent (and no OnDisable since).
		internal bool m_Awoken, m_EnableSent;

		internal override bool IsAlive { get { return !m_Destroyed && (object)m_GameObject != null; } }

		public GameObject gameObject { get { return m_GameObject; } }
		public Transform transform { get { return (object)m_GameObject == null ? null : m_GameObject.transform; } }
		public override string name {
			get { return (object)m_GameObject == null ? "" : m_GameObject.name; }
			set { if ((object)m_GameObject != null) m_GameObject.name = value; }
		}

		/// Stand-in only: Instantiate calls this on a built-in component after copying its fields from source.
		internal virtual void OnCloned(Component source) { }

		public T GetComponent<T>() where T : Component { return m_GameObject.GetComponent<T>(); }
		public T[] GetComponents<T>() where T : Component { return m_GameObject.GetComponents<T>(); }
		public T[] GetComponentsInChildren<T>() where T : Component { return m_GameObject.GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) where T : Component { return m_GameObject.GetComponentsInChildren<T>(includeInactive); }

		public void SendMessage(string methodName, SendMessageOptions options) { m_GameObject.SendMessage(methodName, options); }

		// Unity 4 shortcut properties.
		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }
		public Collider2D collider2D { get { return GetComponent<Collider2D>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }
	}
}
