
/// <summary>
/// The language the app speaks now: the one chosen in IWGameConfig.
/// </summary>
public class IWLanguage {

	private static IWLanguage m_Singleton = null;
	public static IWLanguage Singleton {
		get {
			if (m_Singleton == null) m_Singleton = new IWLanguage();
			return m_Singleton;
		}
	}

	/// <summary>
	/// "English" or "Chinese", the key of IWReadingData's clip lists.
	/// </summary>
	public string Language {
		get { return IWGameConfig.Singleton.GameCurrentLanguage; }
	}
}
