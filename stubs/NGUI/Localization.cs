// Stand-in for Localization (NGUI): the current language and key → text lookup; the host fills the tables.
using System.Collections.Generic;
using UnityEngine;

public static class Localization
{
	static readonly Dictionary<string, Dictionary<string, string>> mTables = new Dictionary<string, Dictionary<string, string>>();
	static readonly List<string> mOrder = new List<string>();
	static string mLanguage;

	// Current language, e.g. "Chinese" or "English". It is kept in PlayerPrefs "Language";
	// the default is the first language given to Set, else "English".
	// Setting it refreshes every live UILocalize.
	public static string language
	{
		get {
			if (string.IsNullOrEmpty(mLanguage)) {
				mLanguage = PlayerPrefs.GetString("Language", mOrder.Count > 0 ? mOrder[0] : "English");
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

	// Stand-in only: the text table of one language (replaces an earlier one). If it is the
	// current language, live UILocalize components refresh.
	public static void Set(string language, Dictionary<string, string> table)
	{
		if (string.IsNullOrEmpty(language)) return;
		if (!mTables.ContainsKey(language)) mOrder.Add(language);
		mTables[language] = table != null ? new Dictionary<string, string>(table) : new Dictionary<string, string>();
		if (language == mLanguage) UILocalize.RelocalizeAll();
	}

	// The key's text in the current language, else the key itself.
	public static string Get(string key)
	{
		if (key == null) return null;
		Dictionary<string, string> table;
		string text;
		if (mTables.TryGetValue(language, out table) && table.TryGetValue(key, out text)) return text;
		return key;
	}
}
