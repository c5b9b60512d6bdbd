// Stand-in for Localization (NGUI): the current language and key → text lookup; no tables are filled, so a key's text is the key.
using UnityEngine;

public static class Localization
{
	static string mLanguage;

	// Current language, e.g. "Chinese" or "English". It is kept in PlayerPrefs "Language";
	// the default is "English".
	// Setting it refreshes every live UILocalize.
	public static string language
	{
		get {
			if (string.IsNullOrEmpty(mLanguage)) {
				mLanguage = PlayerPrefs.GetString("Language", "English");
			}
			return mLanguage;
		}
		set {
			if (string.IsNullOrEmpty(value) || value == mLanguage) return;
			mLanguage = value;
			PlayerPrefs.SetString("Language", value);
			UILocalize.RelocalizeAll();
		}
	}

	// The key itself (there is no text table).
	public static string Get(string key)
	{
		return key;
	}
}
