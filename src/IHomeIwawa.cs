
/// <summary>
/// Finds and starts the partner apps (Simba, Zenreno) and opens their store page. The
/// implementations here are stand-ins: see HomeIwawaForAndroid and HomeIwawaForWin.
/// </summary>
public interface IHomeIwawa {
	bool isInstallationSimba();
	bool IsInstallationZenreno();
	bool IsZenrenoRun();
	void StarttheZenreno();
	// Opens the store page of the partner app.
	void ChoosedMarket();
}
