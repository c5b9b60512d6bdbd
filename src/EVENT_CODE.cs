
/// <summary>
/// Events of GL12 (follow the path).
/// </summary>
public static class EVENT_CODE {
	public const int ACTION_ENTER = 1201;				// the grid shows
	public const int SHOW_BY_JUMP_FRONT = 1202;		// hole, food and AI show
	public const int SHOW_BY_JUMP_BACK = 1203;
	public const int PLAYER_START = 1204;				// the AI walked the path
	public const int SHOW_BY_AI_END = 1205;			// the player's ant shows
	public const int WRONG_AT_FRONT = 1206;			// the player stepped off the path
	public const int FINISH_ONCE_PLAY = 1207;			// the player reached the food
	public const int HOLE_WRONG_LATER = 1208;			// after a wrong step: the path falls (also GameEventKey.KEY_GAMECOMPLETE)
	public const int RESET_GAME = 1209;				// the round resets (also GameEventKey.KEY_RESETGAME)
	public const int ACTION_ENTER_BEFORE_LAST = 1210;
	public const int ACTION_ENTER_LAST = 1211;			// the last level's ending played
}
