using UnityEngine;

/// <summary>
/// The book's shell UI: the navigation bar (IWPanelUI) and the parents' settings panel
/// (IWPanelSetting), kept across levels. Reached through Singleton&lt;IWNguiMgr&gt;.Single.
/// Every level change goes through LoadLevel, which tells the app before (115) and after (116).
/// </summary>
public class IWNguiMgr : MonoBehaviour {

	// 115 fires before a level load and 116 after it (IWSoundBackground, IWSoundReading).
	private const int EVENT_BeforeLevel = 115;
	private const int EVENT_LaterLevel = 116;

	// Found among the children "PanelUI" and "PanelSetting" when not set.
	public IWPanelUI m_PanelUI;
	public IWPanelSetting m_PanelSetting;

	void Awake(){
		IWNguiMgr other = Singleton<IWNguiMgr>.Single;
		if (other != null && other != this) {
			// The home level loaded again brings a copy; the kept one stays.
			Destroy(gameObject);
			return;
		}
		Singleton<IWNguiMgr>.Single = this;
		DontDestroyOnLoad(gameObject);
		if (m_PanelUI == null) m_PanelUI = FindPanel<IWPanelUI>("PanelUI");
		if (m_PanelSetting == null) m_PanelSetting = FindPanel<IWPanelSetting>("PanelSetting");
	}

	void Start(){
		UpdateNavigationBar();
	}

	// Also covers levels loaded without LoadLevel (no 115/116 then).
	void OnLevelWasLoaded(int level){
		if (Singleton<IWNguiMgr>.Single != this) return;
		UpdateNavigationBar();
	}

	/// <summary>
	/// Back to the home level.
	/// </summary>
	public void SpriteHome(){
		IWGameEventMgr.Instance.Broadcast((int)IWGameEventID.IW_EVENT_OnReturnHone);
		LoadLevel(IWLevelConfig.HomeLevel);
	}

	/// <summary>
	/// Opens the menu: the parents' settings panel.
	/// </summary>
	public void SpriteMenu(){
		IWGameEventMgr.Instance.Broadcast((int)IWGameEventID.IW_EVENT_OnEnterMenu);
		IWGameEventMgr.Instance.Broadcast((int)IWGameEventID.IW_SOUND_ParentTopSound);
		if (m_PanelSetting != null) m_PanelSetting.Visible();
		else Debug.Log("IWNguiMgr: no settings panel");
	}

	/// <summary>
	/// The home level's start button: into the book at its first page.
	/// </summary>
	public void SpriteStart(){
		IWGameEventMgr.Instance.Broadcast((int)IWGameEventID.IW_EVENT_OnHomeEnterButton);
		LoadLevel(IWLevelConfig.Singleton.FirstLevel());
	}

	/// <summary>
	/// The page before; nothing is loaded on the first page.
	/// </summary>
	public void SpriteLeft(){
		IWGameEventMgr.Instance.Broadcast((int)IWGameEventID.IW_SOUND_TurnPageSound);
		string level = IWLevelConfig.Singleton.PreviousLevel();
		if (level != null) LoadLevel(level);
	}

	/// <summary>
	/// The page after; nothing is loaded on the last page.
	/// </summary>
	public void SpriteRight(){
		IWGameEventMgr.Instance.Broadcast((int)IWGameEventID.IW_SOUND_TurnPageSound);
		string level = IWLevelConfig.Singleton.NextLevel();
		if (level != null) LoadLevel(level);
	}

	/// <summary>
	/// Loads a level: broadcasts 115, loads it (the settings panel closes), broadcasts 116 and
	/// then sends MSGHandleUIShowHide to the navigation bar.
	/// </summary>
	public void LoadLevel(string level){
		if (Debug.isDebugBuild) Debug.Log("IWNguiMgr LoadLevel " + level);
		if (m_PanelSetting != null) m_PanelSetting.DisVisible();
		IWGameEventMgr.Instance.Broadcast(EVENT_BeforeLevel);
		Application.LoadLevel(level);
		IWGameEventMgr.Instance.Broadcast(EVENT_LaterLevel);
		UpdateNavigationBar();
	}

	// The bar shows on the pages of the book only (not on the home level); on a page the bar
	// itself hides the left or right button at either end.
	void UpdateNavigationBar(){
		if (m_PanelUI == null) return;
		bool inBook = IWLevelConfig.Singleton.IndexOf(Application.loadedLevelName) >= 0;
		m_PanelUI.gameObject.SetActive(inBook);
		m_PanelUI.gameObject.SendMessage("MSGHandleUIShowHide", SendMessageOptions.DontRequireReceiver);
	}

	T FindPanel<T>(string child) where T : Component {
		Transform t = transform.Find(child);
		return t != null ? t.GetComponent<T>() : null;
	}
}
