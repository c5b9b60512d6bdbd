
/// <summary>
/// Events of GL10 (the ant fight). Half of GL10 names the same events through MyEventType; an event
/// known under both names has one value there.
/// </summary>
public static class GL10EventDefine {
	public const int EVENT_GAME_STATR = 1001;			// start (and replay) of a round; the VS countdown runs
	public const int EVENT_PlayerA_TO_Punch = 1002;		// the player's ant punches (5 drum taps in time)
	public const int EVENT_PlayerB_TO_Punch = 1003;		// the AI ant punches
	public const int EVENT_PlayerLoseOrWin = 1004;		// a side was pushed off; parameter 0: the loser's ROLE_TYPE
	public const int EVENT_PlayerLoseUI = 1005;			// the loser hit the water; 0: splash point, 1: the loser's ROLE_TYPE
	public const int EVENT_GETNUHUO = 1006;				// strength pill taken
	public const int EVENT_GETSHANDIAN = 1007;			// lightning struck
	public const int EVENT_GETDUYAN = 1008;				// poison mushroom taken
	public const int EVENT_RESET_PLAY = 1009;			// the LOSE letters are down; a tap replays
	public const int EVENT_VICTORY_COMPLETE = 1010;		// the win banner ended
}
