// Stand-in for Behaviour (UnityEngine): a component that can be enabled and disabled.
namespace UnityEngine
{
	public class Behaviour : Component
	{
		internal bool m_Enabled = true;

		/// Turning it on or off sends OnEnable / OnDisable while its object is active.
		public bool enabled {
			get { return m_Enabled; }
			set {
				if (m_Enabled == value) return;
				m_Enabled = value;
				Engine.EnabledChanged(this);
			}
		}

		public bool isActiveAndEnabled { get { return m_Enabled && IsAlive && m_GameObject.activeInHierarchy; } }
	}
}
