/*
 * Reads the current page aloud after a scene loads. On event 116 a coroutine waits one second,
 * then looks up the clip names for the loaded level and current language in IWReadingData. It
 * plays them in order on its own AudioSource. Event 115 cancels the coroutine and stops playback,
 * and event 118 is broadcast when a story level has finished reading.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 进入场景后,播放课文内容[IWSoundListenerEvent]
/// 场景中不穿插背景音乐
/// </summary>
public class IWSoundReading : MonoBehaviour {

	[Header("是否打印本脚本信息")]
	public bool m_isDebugInfo = false;
	private AudioSource mSound;

	void Awake () {
		mSound = gameObject.AddComponent<AudioSource>();
		mSound.playOnAwake = false;
		mSound.loop = false;
		DontDestroyOnLoad(gameObject);
	}

	void OnEnable(){
		IWGameEventMgr.Instance.AddListener(115,ListenerBeforeLevel);
		IWGameEventMgr.Instance.AddListener(116,ListenerLaterLevel);
	}
	
	void OnDisable(){
		IWGameEventMgr.Instance.RemoveListener(115,ListenerBeforeLevel);
		IWGameEventMgr.Instance.RemoveListener(116,ListenerLaterLevel);
	}

	/// <summary>
	/// The running reading coroutine, or null when none runs; it blocks a second reading from
	/// starting and lets event 115 stop the current one.
	/// </summary>
	private IEnumerator doing;

	void ListenerBeforeLevel(IWGameEvent mEvent){
		if(doing != null){
			StopCoroutine(doing);
			doing = null;
		}
		if(mSound.isPlaying) mSound.Stop();
	}
	
	void ListenerLaterLevel(IWGameEvent mEvent){
		// Reading only happens in story or game levels, and only while auto-read is enabled in
		// IWGameConfig.
		if(!IWLevelConfig.Singleton.IsStoryLevel() && !IWLevelConfig.Singleton.IsGameLevel(Application.loadedLevelName)) return;
		if(!IWGameConfig.Singleton.IsAutoReadBook()) return;
		if(doing==null){//有播放需求
			doing = _reading();
			StartCoroutine(doing);
		}
	}

	IEnumerator _reading(){
		bool isdebug = m_isDebugInfo;
		yield return new WaitForSeconds(1f);
		List<string> soundfileList = null;
		IWReadingData FileData = IWReadingData.Instance();
		if(FileData.data.ContainsKey(Application.loadedLevelName)){
			string lang = IWLanguage.Singleton.Language;
			if(FileData.data[Application.loadedLevelName].ContainsKey(lang)){
				soundfileList = FileData.data[Application.loadedLevelName][lang];
			}
		}
		if(soundfileList!=null && soundfileList.Count>0){
			if(Debug.isDebugBuild && isdebug)Debug.Log("Had SoundFileList ... ... "+soundfileList.Count);
			int i = 0,count = soundfileList.Count;
			while(i<count){
				AudioClip clip = (AudioClip)Resources.Load("Sound/"+soundfileList[i],typeof(AudioClip));
				if(Debug.isDebugBuild && isdebug)Debug.Log("file "+i+" "+soundfileList[i]);
				if(clip!=null){
					mSound.clip = clip;
					mSound.Play();
					// Waits one second beyond each clip, while a missing clip is skipped with no
					// wait: the list [a, missing, b] plays a, waits a's length plus 1s, then plays
					// b.
					yield return new WaitForSeconds(clip.length+1f);
				}
				i++;
			}
		}
		if(Debug.isDebugBuild && isdebug)Debug.Log("pass IWReading ... ...");
		if(IWLevelConfig.Singleton.IsStoryLevel()){//播放完朗读课文
			IWGameEventMgr.Instance.Broadcast(118);
		}
		doing = null;
	}
}
