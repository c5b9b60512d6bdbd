
/// <summary>
/// Events of GL06 (feed the larva).
/// </summary>
public static class GLEventDefine {
	public const int BEGIN_PLAY = 601;		// the food can be taken up
	public const int NO_USED_FOOD = 602;	// the larva is full: no more food (also IWGameEvents.LV201)
	public const int GAME_ANT_BECOME = 603;	// the larva has turned; the pupa shows
}
