/*
 * Persists across scenes and plays a configured background track for each scene. A map from level
 * name to track is built from the inspector list. Event 115 stops the music, and on event 116 the
 * track matched to the loaded level is played, unless it is a story level.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 全场景背景音乐
/// 场景与场景背景music匹配 ... 
/// </summary>
public class IWSoundBackground : MonoBehaviour {

	[Header("场景与场景背景音效配置")]
	public List<LevelMatchSound> m_MatchSound;
	private Dictionary<string,LevelMatchSound> m_MatchSoundDic;

	[System.Serializable]
	public class LevelMatchSound {
		public string level;
		public AudioClip filename;
		[Range(0,5),Header("音量")]
		public float volume;
	}

	void Awake (){
		DontDestroyOnLoad(gameObject);
		if(m_MatchSound!=null){
			m_MatchSoundDic = new Dictionary<string, LevelMatchSound>();
			// Fills the map from the end of the list backwards; a repeated level name makes
			// Dictionary.Add throw.
			int index = m_MatchSound.Count;
			while(index-->0)
				m_MatchSoundDic.Add(m_MatchSound[index].level,m_MatchSound[index]);
		}
	}

	void OnEnable(){
		IWGameEventMgr.Instance.AddListener(115,ListenerBeforeLevel);
		IWGameEventMgr.Instance.AddListener(116,ListenerLaterLevel);
	}
	
	void OnDisable(){
		IWGameEventMgr.Instance.RemoveListener(115,ListenerBeforeLevel);
		IWGameEventMgr.Instance.RemoveListener(116,ListenerLaterLevel);
	}

	void ListenerBeforeLevel(IWGameEvent mEvent){
		SCSound.Single.StopBackgroundMusic();
	}

	void ListenerLaterLevel(IWGameEvent mEvent){
		if(IWLevelConfig.Singleton.IsStoryLevel()) return;
		// Scenes with no entry start no music here.
		if(m_MatchSoundDic != null && m_MatchSoundDic.ContainsKey(Application.loadedLevelName)){
			LevelMatchSound content = m_MatchSoundDic[Application.loadedLevelName];
			SCSound.Single.PlayBackgroundMusic(content.filename,content.volume);
			if(Debug.isDebugBuild)Debug.Log("BackgroundSoundFile "+content.filename);
		}
	}
}
