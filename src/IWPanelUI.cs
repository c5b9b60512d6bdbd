/*
 * Binds the four child buttons SpriteHome, SpriteMenu, SpriteLeft and SpriteRight to same-named
 * methods, which forward each click to the IWNguiMgr singleton. MSGHandleUIShowHide hides the left
 * arrow on the first level and the right arrow on the last.
 */
using UnityEngine;
using UITool;

public class IWPanelUI : IWPanelBase {
	
	void MSGHandleUIShowHide(){
		// While the panel is inactive the arrows keep their last state until a later call.
		if(!gameObject.activeSelf)return;
		// The first-level test wins, so if the first level is also the last, only the right button
		// shows.
		if(IWLevelConfig.Singleton.IsFirstLevel()){
			SetLeftButtonVisible(false);
			SetRightButtonVisible(true);
		}else if(IWLevelConfig.Singleton.IsLastLevel()){
			SetLeftButtonVisible(true);
			SetRightButtonVisible(false);
		}else{
			SetLeftButtonVisible(true);
			SetRightButtonVisible(true);
		}
    }

	private void Start(){
		InitButtonOnClick("SpriteHome");
		InitButtonOnClick("SpriteMenu");
		InitButtonOnClick("SpriteLeft");
		InitButtonOnClick("SpriteRight");
	}

	public void SetLeftButtonVisible(bool visible){
        // findNode gives null for a missing child, so renaming SpriteLeft makes this throw.
        findNode("SpriteLeft").gameObject.SetActive(visible);
	}

	public void SetRightButtonVisible(bool visible){
        findNode("SpriteRight").gameObject.SetActive(visible);
	}

	void SpriteHome(){
		if(Debug.isDebugBuild)Debug.Log("OnClick SpriteHome");
        // With no IWNguiMgr instance the click has no effect beyond the debug log.
        if (Singleton<IWNguiMgr>.Single != null)
        {
            Singleton<IWNguiMgr>.Single.SpriteHome();
        }
	}
	void SpriteMenu(){
		if(Debug.isDebugBuild)Debug.Log("OnClick SpriteMenu");
        if (Singleton<IWNguiMgr>.Single != null)
        {
            Singleton<IWNguiMgr>.Single.SpriteMenu();
        }
	}
	void SpriteLeft(){
		if(Debug.isDebugBuild)Debug.Log("OnClick SpriteLeft");
        if (Singleton<IWNguiMgr>.Single != null)
        {
            Singleton<IWNguiMgr>.Single.SpriteLeft();
        }
	}
	void SpriteRight(){
		if(Debug.isDebugBuild)Debug.Log("OnClick SpriteRight");
        if (Singleton<IWNguiMgr>.Single != null)
        {
            Singleton<IWNguiMgr>.Single.SpriteRight();
        }
	}

	void InitButtonOnClick(string nodeName){
		// Throws if the child or its UIButton is missing. The method is resolved by the string nodeName.
		findNode(nodeName).GetComponent<UIButton>().onClick.Add(new EventDelegate(this,nodeName));
	}

	Transform findNode(string nodeName){
		return transform.Find(nodeName);
	}
}
