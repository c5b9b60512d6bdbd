// Stand-in for ParticleSystem (UnityEngine, Unity 4 API): no particles; playing from Play until Stop.
namespace UnityEngine
{
	public class ParticleSystem : Component
	{
		bool m_playing;

		public bool enableEmission = true;

		public bool isPlaying { get { return m_playing; } }

		public void Play() { m_playing = true; }
		public void Stop() { m_playing = false; }

		internal override void OnCloned(Component source)
		{
			m_playing = false;
		}
	}
}
