using UnityEngine;
using UITool;

public class IWPanelUI : IWPanelBase {
	
	/// <summary>
	/// Shows no left button on the first level and no right button on the last. If a level counts
	/// as both first and last, the first-level branch wins and the right button stays visible.
	/// </summary>
	void MSGHandleUIShowHide(){
		var iw=this;
		// Skipped while the panel is inactive, so the buttons are only updated when the panel is
		// showing.
		if(!iw.gameObject.activeSelf)return;
		if(IWLevelConfig.Singleton.IsFirstLEvel()){
			iw.SetLeftButtonVisiable(false);
			iw.SetRightButtonVisiable(true);
		}else if(IWLevelConfig.Singleton.IsLastLevel()){
			iw.SetLeftButtonVisiable(true);
			iw.SetRightButtonVisiable(false);
		}else{
			iw.SetLeftButtonVisiable(true);
			iw.SetRightButtonVisiable(true);
		}
    }

	private void Start(){
		// Each name is both the child node path and the handler method name invoked through
		// EventDelegate.
		InitButtonOnClick("SpriteHome");
		InitButtonOnClick("SpriteMenu");
		InitButtonOnClick("SpriteLeft");
		InitButtonOnClick("SpriteRight");
	}

	public void SetLeftButtonVisiable(bool visiable){
        findNode("SpriteLeft").gameObject.SetActive(visiable);
	}

	public void SetRightButtonVisiable(bool visiable){
        findNode("SpriteRight").gameObject.SetActive(visiable);
	}

	void SpriteHome(){
		if(Debug.isDebugBuild)Debug.Log("OnClick SpriteHome");
        // The manager may not exist yet, so clicks are ignored rather than throwing.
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

	void InitButtonOnClick(string s){
		// Throws if the child or its UIButton is missing. The method is resolved by the string s.
		findNode(s).GetComponent<UIButton>().onClick.Add(new EventDelegate(this,s));
	}

	Transform findNode(string s){
		return transform.Find(s);
	}
}
