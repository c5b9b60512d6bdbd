using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The app's sound player (IWSound holds the cues). One per app, kept across levels and made on
/// first use. Clips are loaded from Resources at defaultPath + name.
/// Short sounds play on the player's own sources, or on the given object's AudioSource, which is
/// left there with the clip (callers read it back as go.audio). Background music has a source of
/// its own and loops.
/// </summary>
public class SCSound : MonoBehaviour {

	private static SCSound m_single = null;
	public static SCSound Single {
		get {
			if (!m_single) {
				// Creating the object runs Awake at once, which sets m_single.
				new GameObject(typeof(SCSound).Name, typeof(SCSound));
			}
			return m_single;
		}
	}

	/// <summary>
	/// Resources folder of the clips, for example "Sound/" (set by IWSound.OnInitScript).
	/// </summary>
	public static string defaultPath = "";

	AudioSource m_Background;
	List<AudioSource> m_Effects = new List<AudioSource>();
	// Sources on other objects that this player set up, so pause can mute them too.
	List<AudioSource> m_Hosted = new List<AudioSource>();
	bool m_pause;

	/// <summary>
	/// true silences everything this player plays: short sounds stop, objects' sources set up
	/// here are muted and the background music stops; false resumes the music. It starts as
	/// !IWGameConfig.GameIsSound, so a sound switched off in the settings stays off after a restart.
	/// </summary>
	public bool pause {
		get { return m_pause; }
		set {
			m_pause = value;
			foreach (AudioSource s in m_Effects) {
				if (m_pause) s.Stop();
			}
			m_Hosted.RemoveAll(s => !s);
			foreach (AudioSource s in m_Hosted) {
				s.mute = m_pause;
			}
			if (m_pause) m_Background.Stop();
			else if (m_Background.clip != null && !m_Background.isPlaying) m_Background.Play();
		}
	}

	void Awake(){
		if (m_single && m_single != this) {
			// A second player (for example one placed in a reloaded level) gives way to the first.
			Destroy(gameObject);
			return;
		}
		m_single = this;
		DontDestroyOnLoad(gameObject);
		m_Background = gameObject.AddComponent<AudioSource>();
		m_Background.playOnAwake = false;
		m_Background.loop = true;
		m_pause = !IWGameConfig.Singleton.GameIsSound;
	}

	/// <summary>
	/// Plays clipName once. With host, the clip goes on host's AudioSource (added if missing),
	/// which keeps its own loop setting. While paused the host's source still gets the clip,
	/// muted, but nothing starts.
	/// </summary>
	public void Play(string clipName, GameObject host){
		AudioClip clip = LoadClip(clipName);
		if (clip == null) {
			Debug.Log("SCSound: no clip " + defaultPath + clipName);
			return;
		}
		AudioSource source;
		if (host != null) {
			source = host.GetComponent<AudioSource>();
			if (!source) {
				source = host.AddComponent<AudioSource>();
				source.playOnAwake = false;
			}
			if (!m_Hosted.Contains(source)) m_Hosted.Add(source);
			source.mute = m_pause;
		} else {
			if (m_pause) return;
			source = FreeEffectSource();
		}
		source.clip = clip;
		if (!m_pause) source.Play();
	}

	/// <summary>
	/// A cue with no clip (the GL10 countdown, a jigsaw release): nothing to play.
	/// </summary>
	public void Play(){
	}

	public void PlayBackgroundMusic(string clipName){
		PlayBackgroundMusic(clipName == null ? null : LoadClip(clipName), 1f);
	}

	/// <summary>
	/// Replaces the background music and loops it. volume is clamped to 0..1.
	/// </summary>
	public void PlayBackgroundMusic(AudioClip clip, float volume){
		m_Background.Stop();
		m_Background.clip = clip;
		m_Background.volume = Mathf.Clamp01(volume);
		if (clip != null && !m_pause) m_Background.Play();
	}

	public void StopBackgroundMusic(){
		m_Background.Stop();
		// Forgotten, so a later pause = false does not bring it back.
		m_Background.clip = null;
	}

	AudioClip LoadClip(string clipName){
		return Resources.Load(defaultPath + clipName, typeof(AudioClip)) as AudioClip;
	}

	// Short sounds may overlap, so each takes a source that is not playing.
	AudioSource FreeEffectSource(){
		foreach (AudioSource s in m_Effects) {
			if (!s.isPlaying) return s;
		}
		AudioSource source = gameObject.AddComponent<AudioSource>();
		source.playOnAwake = false;
		m_Effects.Add(source);
		return source;
	}
}
