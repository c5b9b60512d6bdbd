using UnityEngine;

// Stand-in for the Android partner-app checks (the real one asks the package manager): the
// partner apps are not installed here, so every check answers "not installed" and every
// launch or store request prints one line saying what was asked.
public class HomeIwawaForAndroid : IHomeIwawa {

	public bool isInstallationSimba(){
		return false;
	}

	public bool IsInstallationZenreno(){
		return false;
	}

	public bool IsZenrenoRun(){
		return false;
	}

	public void StarttheZenreno(){
		Debug.Log("[partner] launch Zenreno: not installed");
	}

	public void ChoosedMarket(){
		Debug.Log("[partner] open the store page of Zenreno: no store here");
	}
}
