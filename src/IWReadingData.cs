/*
 * Keeps the narration clip names of each level of the book, keyed first by scene name and then by
 * language, in the order they are played. Instance makes one object lazily and returns it
 * afterwards, and Read builds one level's pair of lists so that each table entry stays on one
 * line. Only names are stored here: nothing loads a clip or checks that it exists.
 */
using System.Collections.Generic;

/// <summary>
/// 朗读数据 the narration of each level: level name -> language -> clip names, played in order
/// from Resources/Sound/ by IWSoundReading. The clips are not part of this build; the names
/// follow "Read_<level>_<EN|CN>_<n>".
/// </summary>
public class IWReadingData {

	/// <summary>
	/// Null until the first call of Instance.
	/// </summary>
	private static IWReadingData m_Instance = null;
	public static IWReadingData Instance(){
		// The whole table below is built at this point, on the first request for narration.
		if (m_Instance == null) m_Instance = new IWReadingData();
		return m_Instance;
	}

	/// <summary>
	/// Holds 21 keys, the same level names in the same order as IWLevelConfig's book list, with two
	/// clips per language on story pages and one on mini-games. The home level has no entry, so
	/// reading data["Home"] with the indexer throws KeyNotFoundException, while TryGetValue returns
	/// false.
	/// </summary>
	public Dictionary<string, Dictionary<string, List<string>>> data = new Dictionary<string, Dictionary<string, List<string>>>(){
		{"AL1",    Read(new string[]{"Read_AL1_EN_1", "Read_AL1_EN_2"}, new string[]{"Read_AL1_CN_1", "Read_AL1_CN_2"})},
		{"SL2",    Read(new string[]{"Read_SL2_EN_1", "Read_SL2_EN_2"}, new string[]{"Read_SL2_CN_1", "Read_SL2_CN_2"})},
		{"Game02", Read(new string[]{"Read_Game02_EN_1"}, new string[]{"Read_Game02_CN_1"})},
		{"AL3",    Read(new string[]{"Read_AL3_EN_1", "Read_AL3_EN_2"}, new string[]{"Read_AL3_CN_1", "Read_AL3_CN_2"})},
		{"SL4",    Read(new string[]{"Read_SL4_EN_1", "Read_SL4_EN_2"}, new string[]{"Read_SL4_CN_1", "Read_SL4_CN_2"})},
		{"G4",     Read(new string[]{"Read_G4_EN_1"}, new string[]{"Read_G4_CN_1"})},
		{"SL5",    Read(new string[]{"Read_SL5_EN_1", "Read_SL5_EN_2"}, new string[]{"Read_SL5_CN_1", "Read_SL5_CN_2"})},
		{"SL6",    Read(new string[]{"Read_SL6_EN_1", "Read_SL6_EN_2"}, new string[]{"Read_SL6_CN_1", "Read_SL6_CN_2"})},
		{"GL06",   Read(new string[]{"Read_GL06_EN_1"}, new string[]{"Read_GL06_CN_1"})},
		{"SL7",    Read(new string[]{"Read_SL7_EN_1", "Read_SL7_EN_2"}, new string[]{"Read_SL7_CN_1", "Read_SL7_CN_2"})},
		{"GL07",   Read(new string[]{"Read_GL07_EN_1"}, new string[]{"Read_GL07_CN_1"})},
		{"SL8",    Read(new string[]{"Read_SL8_EN_1", "Read_SL8_EN_2"}, new string[]{"Read_SL8_CN_1", "Read_SL8_CN_2"})},
		{"SL9",    Read(new string[]{"Read_SL9_EN_1", "Read_SL9_EN_2"}, new string[]{"Read_SL9_CN_1", "Read_SL9_CN_2"})},
		{"SL10",   Read(new string[]{"Read_SL10_EN_1", "Read_SL10_EN_2"}, new string[]{"Read_SL10_CN_1", "Read_SL10_CN_2"})},
		{"GL10",   Read(new string[]{"Read_GL10_EN_1"}, new string[]{"Read_GL10_CN_1"})},
		{"SL11",   Read(new string[]{"Read_SL11_EN_1", "Read_SL11_EN_2"}, new string[]{"Read_SL11_CN_1", "Read_SL11_CN_2"})},
		{"GL11",   Read(new string[]{"Read_GL11_EN_1"}, new string[]{"Read_GL11_CN_1"})},
		{"SL12",   Read(new string[]{"Read_SL12_EN_1", "Read_SL12_EN_2"}, new string[]{"Read_SL12_CN_1", "Read_SL12_CN_2"})},
		{"GL12",   Read(new string[]{"Read_GL12_EN_1"}, new string[]{"Read_GL12_CN_1"})},
		{"SL13",   Read(new string[]{"Read_SL13_EN_1", "Read_SL13_EN_2"}, new string[]{"Read_SL13_CN_1", "Read_SL13_CN_2"})},
		{"SL14",   Read(new string[]{"Read_SL14_EN_1", "Read_SL14_EN_2"}, new string[]{"Read_SL14_CN_1", "Read_SL14_CN_2"})},
	};

	// One level's clips: the English list and the Chinese list.
	static Dictionary<string, List<string>> Read(string[] english, string[] chinese){
		// Each call makes new lists from the arrays, so no two levels share a list. These keys
		// must match the values of IWLanguage.Language, "English" and "Chinese".
		return new Dictionary<string, List<string>>(){
			{"English", new List<string>(english)},
			{"Chinese", new List<string>(chinese)},
		};
	}
}
