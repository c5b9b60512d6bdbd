/*
 * Wires the settings panel by method-name strings on Start, checking the toggles that match the
 * saved IWGameConfig values. The sound toggle flips GameIsSound, saves, and sets SCSound's pause.
 * The read and content toggles write GameReadConfig and GameSelectConfig, saving only on change.
 * Link buttons are bound by LinkType name and dispatch to IWAnySDK.
 */
using UnityEngine;
public class IWPanelSetting : IWPanelBase {
	private const string ReadSelect="Text1/ReadMethods/Container";
	private const string ContSelect="Text1/Content/Container";

	private void Start(){
		InitClickLinkButton();
        setUIButtonDelegate("SpriteHead/SpriteHomeBack","SpriteHomeBackClk");
		UIToggle uitoggle=getToggle("SpriteHead/CheckSound");
		// The toggle shows the inverse of GameIsSound, so checked means sound is off.
		uitoggle.value=!IWGameConfig.Singleton.GameIsSound;
        setUIButtonDelegate("SpriteHead/CheckSound","OnCheckStatusChange");

		// Binds Text1/ReadMethods/Container0 to 2 to upButton0 to upButton2. Only the toggle whose
		// index equals GameReadConfig is set; a saved value outside 0 to 2 checks none.
		for(int i=0;i<=2;++i){
			string nodename=ReadSelect+i.ToString();
			UIToggle toggle=getToggle(nodename);
			setUIButtonDelegate(nodename,"upButton"+i.ToString());
			if(i==IWGameConfig.Singleton.GameReadConfig){
				toggle.value=true;
			}
		}

		// Same scheme for Container0 and Container1 and GameSelectConfig, e.g. a saved 1 checks
		// Container1.
		for(int j=0;j<=1;++j){
			string nodename=ContSelect+j.ToString();
			UIToggle toggle=getToggle(nodename);
			setUIButtonDelegate(nodename,"downButton"+j.ToString());
			if(j==IWGameConfig.Singleton.GameSelectConfig){
				toggle.value=true;
			}
		}
	}

	public enum LinkType{
		Email,Evaluation,Share_G,Share_F,Share_T 
	}
	private void OnEnable(){
		if(Debug.isDebugBuild)Debug.Log("IWPanelSetting OnEnable");
	}

	UIToggle getToggle(string path){
		// Find returns null for a wrong path and GetComponent returns null without a UIToggle, so
		// a missing node throws in the caller.
		return transform.Find(path).gameObject.GetComponent<UIToggle>();
	}

	void SpriteHomeBackClk(){
		DisVisible();
	}

	void OnCheckStatusChange(){
		IWGameConfig.Singleton.GameIsSound=!IWGameConfig.Singleton.GameIsSound;
		IWGameConfig.Singleton.Save();
		// The pause follows the value just saved: turning sound off pauses.
		SCSound.Single.pause=!IWGameConfig.Singleton.GameIsSound;
		if(Debug.isDebugBuild)Debug.Log("Click Sound Button >= "+IWGameConfig.Singleton.GameIsSound);
	}

	void InitClickLinkButton(){
		// Each LinkType name is both the child under Link/ and the handler prefix, e.g. Share_G
		// binds Link/Share_G to Share_G_Click. A new member needs both a child and a matching
		// _Click method.
		foreach(LinkType link in System.Enum.GetValues(typeof(LinkType))){
			string linkName=link.ToString();
			setUIButtonDelegate("Link/"+linkName,linkName+"_Click");
		}
	}

	void Email_Click(){
		LinkTypeClick(LinkType.Email);
	}
	void Evaluation_Click(){
		LinkTypeClick(LinkType.Evaluation);
	}
	void Share_G_Click(){
		LinkTypeClick(LinkType.Share_G);
	}
	void Share_F_Click(){
		LinkTypeClick(LinkType.Share_F);
	}
	void Share_T_Click(){
		LinkTypeClick(LinkType.Share_T);
	}

	void LinkTypeClick(LinkType type){
		if(Debug.isDebugBuild)Debug.Log("Click "+type);
		switch(type){
		case LinkType.Email:IWAnySDK.Single.OnOpenEmail();break;
		case LinkType.Evaluation:IWAnySDK.Single.OnOpenJudge();break;
		case LinkType.Share_F:IWAnySDK.Single.OnOpenFacebook();break;
		case LinkType.Share_G:IWAnySDK.Single.OnOpenGoogltalk();break;
		case LinkType.Share_T:IWAnySDK.Single.OnOpenTwitter();break;
		}
	}

	private void upButton2(){
		upButtonClick(2);
	}
	private void upButton1(){
		upButtonClick(1);
	}
	private void upButton0(){
		upButtonClick(0);
	}
	void upButtonClick(int i){
		int config=IWGameConfig.Singleton.GameReadConfig;
		// Reselecting the current option skips the save. With GameReadConfig 1, upButton1 changes
		// nothing, while upButton2 stores 2 and saves.
		if(i!=config){
			IWGameConfig.Singleton.GameReadConfig=i;
			IWGameConfig.Singleton.Save();
			if(Debug.isDebugBuild)Debug.Log("Read >= "+i);
		}
	}
	
	private void downButton1(){
		downButtonClick(1);
	}
	private void downButton0(){
		downButtonClick(0);
	}
	void downButtonClick(int i){
		int config=IWGameConfig.Singleton.GameSelectConfig;
		if(i!=config){
			IWGameConfig.Singleton.GameSelectConfig=i;
			IWGameConfig.Singleton.Save();
			if(Debug.isDebugBuild)Debug.Log("Select >= "+i);
		}
	}
}
