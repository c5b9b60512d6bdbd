using UnityEngine;

// Stand-in: the AnySDK services (e-mail, store rating, sharing) are not part of this build.
// Each request prints one line saying what was asked and nothing else happens.
public class IWAnySDK {

	private static IWAnySDK m_single = null;
	public static IWAnySDK Single {
		get {
			if (m_single == null) m_single = new IWAnySDK();
			return m_single;
		}
	}

	public void OnOpenEmail(){
		Ask("open e-mail to the developer");
	}
	// Rate the app in its store.
	public void OnOpenJudge(){
		Ask("open the store rating page");
	}
	public void OnOpenGoogltalk(){
		Ask("share on Google");
	}
	public void OnOpenFacebook(){
		Ask("share on Facebook");
	}
	public void OnOpenTwitter(){
		Ask("share on Twitter");
	}

	void Ask(string what){
		Debug.Log("[sdk] " + what + " (not available here)");
	}
}
