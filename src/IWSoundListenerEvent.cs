/*
 * Keeps a persistent object that plays interface sounds in response to game events. OnEnable
 * registers one handler for each event ID: home enter button, parent prompt, page turn, return
 * home and menu entry. OnDisable removes the same pairs. The wrappers cast each IWGameEventID to
 * the int key that IWGameEventMgr uses and wrap the handler in its VoidDelegate type.
 */
using UnityEngine;

/// <summary>
/// 主菜单[xx-01 点击进度条]
/// 	   [xx-02 家长提示]
/// 课本内页点击  [翻页]  [xx-05]
/// 						小正方形图标[返回]  [xx-10]		不播放朗读
/// 					      小长方形[进度条菜单]  [xx-07]  不播放朗读
/// 						[家长小X图标] [xx-11]	   不播放朗读
/// </summary>
public class IWSoundListenerEvent : MonoBehaviour {

	void Start(){
		DontDestroyOnLoad(gameObject);
	}

	void OnEnable(){
		AddListener(IWGameEventID.IW_EVENT_OnHomeEnterButton,HomeClickSound);
		AddListener(IWGameEventID.IW_SOUND_ParentTopSound,ParentTopSound);
		AddListener(IWGameEventID.IW_SOUND_TurnPageSound,TurnPageSound);
		AddListener(IWGameEventID.IW_EVENT_OnReturnHone,ReturnHomeSound);
		AddListener(IWGameEventID.IW_EVENT_OnEnterMenu,TopMenuSound);
	}

	void OnDisable(){
		RemoveListener(IWGameEventID.IW_EVENT_OnHomeEnterButton,HomeClickSound);
		RemoveListener(IWGameEventID.IW_SOUND_ParentTopSound,ParentTopSound);
		RemoveListener(IWGameEventID.IW_SOUND_TurnPageSound,TurnPageSound);
		RemoveListener(IWGameEventID.IW_EVENT_OnReturnHone,ReturnHomeSound);
		RemoveListener(IWGameEventID.IW_EVENT_OnEnterMenu,TopMenuSound);
	}

	void AddListener(IWGameEventID id,CallbackEvent call){
		IWGameEventMgr.Instance.AddListener((int)id,new IWGameEventMgr.VoidDelegate(call));
	}

	/// <summary>
	/// 回收侦听一个广播
	/// </summary>
	void RemoveListener(IWGameEventID id,CallbackEvent call){
		IWGameEventMgr.Instance.RemoveListener((int)id,new IWGameEventMgr.VoidDelegate(call));
	}
	
	/// <summary>
	/// Each handler ignores the event object and only calls the matching IWSound method.
	/// </summary>
	void HomeClickSound(IWGameEvent m){IWSound.main_kaishi();}
	void ParentTopSound(IWGameEvent m){IWSound.main_jiazhang_tanchu();}
	void TurnPageSound(IWGameEvent m){IWSound.book_fanye();}
	void ReturnHomeSound(IWGameEvent m){IWSound.book_fanhui();}
	void TopMenuSound(IWGameEvent m){}
	
}
