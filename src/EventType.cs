
/// <summary>
/// Application-wide events. Global, so it is found before UnityEngine.EventType.
/// </summary>
public static class EventType {
	/// <summary>
	/// The application was paused (parameter 0: true) or resumed (false); sent by the game manager.
	/// </summary>
	public const int EVENT_ApplicationPause = 110;
}
