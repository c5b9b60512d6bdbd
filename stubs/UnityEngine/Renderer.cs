// Stand-in for Renderer and SpriteRenderer (UnityEngine): draw nothing; keep what the code sets and reads.
namespace UnityEngine
{
	public class Renderer : Component
	{
		Material m_shared;
		Material m_instance;

		public bool enabled = true;
		public int sortingOrder;

		public Material sharedMaterial {
			get { return m_shared; }
			set { m_shared = value; m_instance = null; }
		}

		// Reading it gives this renderer its own copy of the shared material (a blank one when there is none).
		public Material material {
			get {
				if (!m_instance) {
					m_instance = m_shared ? new Material(m_shared) : new Material();
					m_instance.name = (m_shared ? m_shared.name : "Default-Material") + " (Instance)";
					m_shared = m_instance;
				}
				return m_instance;
			}
			set { m_shared = value; m_instance = value; }
		}

		internal override void OnCloned(Component source)
		{
			// The clone makes its own instance when asked.
			m_instance = null;
		}
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}
}
