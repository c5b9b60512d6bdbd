using UnityEngine;

/// <summary>
/// The app's game manager as the framework sees it: the one IWGameManagerBase of the app
/// (AntManager), placed in the first scene and kept across levels.
/// </summary>
public abstract class IWGameManager : MonoBehaviour {

	protected static IWGameManager m_Instance = null;

	/// <summary>
	/// The app's manager; null until its Awake ran.
	/// </summary>
	public static IWGameManager Instance {
		get { return m_Instance; }
	}

	protected bool m_IsPause = false;

	/// <summary>
	/// False only while the application is paused; every Ant* object skips its update then.
	/// </summary>
	public bool IsGameRunning(){
		return !m_IsPause;
	}

	//游戏名称
	public abstract string GameApplicationName();

	//支持的语言: IWGameConfig.GameSelectConfig picks one of them.
	public abstract string[] GameLanguage();
}
