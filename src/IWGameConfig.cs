using UnityEngine;

/// <summary>
/// The parents' settings, kept in PlayerPrefs: loaded when first used, written by Save(), so a
/// restart keeps them.
/// </summary>
public class IWGameConfig {

	private const string KEY_SOUND = "IWGameConfig.GameIsSound";
	private const string KEY_READ = "IWGameConfig.GameReadConfig";
	private const string KEY_SELECT = "IWGameConfig.GameSelectConfig";

	private static IWGameConfig m_Singleton = null;
	public static IWGameConfig Singleton {
		get {
			if (m_Singleton == null) m_Singleton = new IWGameConfig();
			return m_Singleton;
		}
	}

	/// <summary>
	/// Reads the saved settings; defaults: sound on, read to me, the first language.
	/// </summary>
	public IWGameConfig(){
		GameIsSound = PlayerPrefs.GetInt(KEY_SOUND, 1) != 0;
		GameReadConfig = PlayerPrefs.GetInt(KEY_READ, 0);
		m_GameSelectConfig = PlayerPrefs.GetInt(KEY_SELECT, 0);
	}

	/// <summary>
	/// Sound on (the setting panel's CheckSound shows the opposite).
	/// </summary>
	public bool GameIsSound { get; set; }

	/// <summary>
	/// 朗读方式 reading mode, 0..2: 0 reads each page aloud (see IsAutoReadBook).
	/// </summary>
	public int GameReadConfig { get; set; }

	private int m_GameSelectConfig;
	/// <summary>
	/// 内容 the book's language, 0..1: an index into the app's languages
	/// (IWGameManager.GameLanguage()). Setting it switches NGUI's Localization too.
	/// </summary>
	public int GameSelectConfig {
		get { return m_GameSelectConfig; }
		set {
			m_GameSelectConfig = value;
			ApplyLanguage();
		}
	}

	/// <summary>
	/// The selected language, e.g. "English" or "Chinese" ("English" before the manager exists).
	/// </summary>
	public string GameCurrentLanguage {
		get {
			string[] languages = IWGameManager.Instance != null ? IWGameManager.Instance.GameLanguage() : null;
			if (languages == null || languages.Length == 0) return "English";
			return languages[Mathf.Clamp(m_GameSelectConfig, 0, languages.Length - 1)];
		}
	}

	/// <summary>
	/// Makes NGUI's Localization show the selected language.
	/// </summary>
	public void ApplyLanguage(){
		Localization.language = GameCurrentLanguage;
	}

	/// <summary>
	/// Whether story pages are read aloud when they load: reading mode 0.
	/// </summary>
	public bool IsAutoReadBook(){
		return GameReadConfig == 0;
	}

	public void Save(){
		PlayerPrefs.SetInt(KEY_SOUND, GameIsSound ? 1 : 0);
		PlayerPrefs.SetInt(KEY_READ, GameReadConfig);
		PlayerPrefs.SetInt(KEY_SELECT, m_GameSelectConfig);
		PlayerPrefs.Save();
	}
}
