using UnityEngine;

/// <summary>
/// Base of the app's manager (AntManager). The first one to wake becomes IWGameManager.Instance,
/// stays across levels and boots what no scene object starts: the sound player with its clip
/// folder, the audio pause listener and the saved language. A copy (the first scene loaded
/// again) removes itself.
/// </summary>
public abstract class IWGameManagerBase<T> : IWGameManager where T : IWGameManagerBase<T> {

	protected virtual void Awake(){
		if (m_Instance && m_Instance != this) {
			Destroy(gameObject);
			return;
		}
		m_Instance = this;
		DontDestroyOnLoad(gameObject);

		// The sound player (made here, with the saved sound switch) and its clip folder.
		IWSound.OnInitScript();
		// Made on first use; it mutes all audio on EventType.EVENT_ApplicationPause.
		IWSoundListener listener = IWSoundListener.Single;
		// Kept from now on; its own Start would do it only at the next frame.
		DontDestroyOnLoad(listener.gameObject);
		if (Debug.isDebugBuild) Debug.Log(GameApplicationName() + " boot: " + listener.name + ", " + IWGameConfig.Singleton.GameCurrentLanguage);
		// NGUI's Localization shows the saved language.
		IWGameConfig.Singleton.ApplyLanguage();
	}

	/// <summary>
	/// Pauses or resumes the game and tells the app (parameter 0: the pause flag).
	/// </summary>
	protected virtual void OnApplicationPause(bool pause){
		if (m_Instance != this) return;
		m_IsPause = pause;
		IWGameEventMgr.Instance.Broadcast(EventType.EVENT_ApplicationPause, pause);
	}
}
