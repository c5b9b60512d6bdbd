// Stand-in for AudioClip, AudioSource and AudioListener (UnityEngine): silent; a source "plays" for the clip's length and prints `[audio] <clip>` when it starts.
using System;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		float m_length = 1f;

		public AudioClip() { }

		// Seconds; 1 unless the host sets it (stand-in only setter).
		public float length {
			get { return m_length; }
			set { m_length = value; }
		}
	}

	public class AudioListener : Behaviour
	{
		// While paused, no source advances.
		public static bool pause { get; set; }
		public static float volume { get; set; } = 1f;
	}

	public class AudioSource : Behaviour
	{
		static readonly LeafRegistry<AudioSource> s_all = new LeafRegistry<AudioSource>();

		public AudioClip clip;
		public bool playOnAwake = true;
		public bool loop;
		public float volume = 1f;
		public bool mute;

		bool m_playing;
		float m_time;

		public AudioSource()
		{
			s_all.Add(this);
		}

		internal override void OnCloned(Component source)
		{
			s_all.Add(this);
			m_playing = false;
			m_time = 0f;
		}

		// Sent by the engine when the source is enabled on an active object (added, activated, enabled).
		void OnEnable()
		{
			if (playOnAwake && clip) {
				Play();
			}
		}

		// A disabled source stops.
		void OnDisable()
		{
			m_playing = false;
			m_time = 0f;
		}

		public bool isPlaying { get { return m_playing; } }

		public void Play()
		{
			if (!clip) {
				m_playing = false;
				return;
			}
			m_playing = true;
			m_time = 0f;
			Console.WriteLine("[audio] " + clip.name);
		}

		public void Stop()
		{
			m_playing = false;
			m_time = 0f;
		}

		// --- frame hook (Engine.Step, after the animators; unscaled time) ---
		internal static void UpdateAll(float dt)
		{
			foreach (var s in s_all.Live()) {
				if (s) {
					s.Tick(dt);
				}
			}
		}

		internal static void Reset()
		{
			s_all.Clear();
			AudioListener.pause = false;
			AudioListener.volume = 1f;
		}

		void Tick(float dt)
		{
			if (!m_playing || AudioListener.pause || !LeafUtil.ActiveAndEnabled(this)) {
				return;
			}
			m_time += dt;
			float len = clip ? clip.length : 0f;
			if (m_time >= len - 1e-4f) {
				if (loop && len > 0f) {
					m_time %= len;
				} else {
					m_playing = false;
					m_time = 0f;
				}
			}
		}
	}
}
