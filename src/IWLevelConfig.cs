using UnityEngine;

/// <summary>
/// The book's levels in reading order, shipped with the code. Each name is a scene name
/// (Application.loadedLevelName): the 14 story pages are named after their class prefixes
/// (AL1_flower -> "AL1", SL2_Manager -> "SL2" ...) and each mini-game follows the story page of
/// its number (Game02 after page 2, G4 after page 4 ... GL12 after page 12).
/// The home level is the first scene and is not a page of the book.
/// </summary>
public class IWLevelConfig {

	private static IWLevelConfig m_Singleton = null;
	public static IWLevelConfig Singleton {
		get {
			if (m_Singleton == null) m_Singleton = new IWLevelConfig();
			return m_Singleton;
		}
	}

	/// <summary>
	/// The first scene: the home menu, outside the page order.
	/// </summary>
	public const string HomeLevel = "Home";

	// 书的顺序 (the one list of levels; story pages and mini-games in reading order)
	private readonly string[] m_Levels = {
		"AL1",
		"SL2", "Game02",
		"AL3",
		"SL4", "G4",
		"SL5",
		"SL6", "GL06",
		"SL7", "GL07",
		"SL8",
		"SL9",
		"SL10", "GL10",
		"SL11", "GL11",
		"SL12", "GL12",
		"SL13",
		"SL14",
	};

	// The mini-games among them; every other level of the list is a story page.
	private readonly string[] m_GameLevels = {
		"Game02", "G4", "GL06", "GL07", "GL10", "GL11", "GL12",
	};

	/// <summary>
	/// Position of the level in the book, -1 if it is not a page (the home level).
	/// </summary>
	public int IndexOf(string level){
		return System.Array.IndexOf(m_Levels, level);
	}

	/// <summary>
	/// Whether the loaded level is a story page.
	/// </summary>
	public bool IsStoryLevel(){
		string level = Application.loadedLevelName;
		return IndexOf(level) >= 0 && !IsGameLevel(level);
	}

	/// <summary>
	/// Whether the named level is a mini-game.
	/// </summary>
	public bool IsGameLevel(string level){
		return System.Array.IndexOf(m_GameLevels, level) >= 0;
	}

	/// <summary>
	/// Whether the loaded level is the first of the book (no page before it).
	/// </summary>
	public bool IsFirstLevel(){
		return IndexOf(Application.loadedLevelName) == 0;
	}

	/// <summary>
	/// Whether the loaded level is the last of the book (no page after it).
	/// </summary>
	public bool IsLastLevel(){
		return IndexOf(Application.loadedLevelName) == m_Levels.Length - 1;
	}

	/// <summary>
	/// The book's first page, where the home level's start button leads.
	/// </summary>
	public string FirstLevel(){
		return m_Levels[0];
	}

	/// <summary>
	/// The level before the loaded one, or null on the first page and outside the book.
	/// </summary>
	public string PreviousLevel(){
		int i = IndexOf(Application.loadedLevelName);
		return i > 0 ? m_Levels[i - 1] : null;
	}

	/// <summary>
	/// The level after the loaded one, or null on the last page and outside the book.
	/// </summary>
	public string NextLevel(){
		int i = IndexOf(Application.loadedLevelName);
		return i >= 0 && i < m_Levels.Length - 1 ? m_Levels[i + 1] : null;
	}
}
