
/// <summary>
/// Events GL11's bomb effect sends. GL11 listens to them as GameEventKey.KEY_GAMEGETBOMB and
/// KEY_GAMEBECOMEBLACK, which take these values.
/// </summary>
public static class GL11EventDefine {
	public const int EVENT_CLOSE_OPTION = 1111;	// a bomb was caught: controls and spawning stop
	public const int EVENT_UNITY_SHAKE = 1112;	// the bomb blasts
}
