
/// <summary>
/// Events of GL11 (catch the sweets). GL12Block and GL12Food listen on two of these names for
/// GL12's events, so those two take GL12's values (never live together: one scene each).
/// </summary>
public static class GameEventKey {
	public const int KEY_RESRT = 1101;			// the round starts; spawning resumes
	public const int KEY_ADJUST_CAMERA = 1102;	// 0: camera top y, 1: score scale
	public const int KEY_ADDONECOIN = 1103;		// a sweet landed in the basket
	public const int KEY_CLEARCOIN = 1104;		// the bomb scattered the sweets
	public const int KEY_SCORECOMPLATE = 1105;	// enough sweets
	public const int KEY_BOMBREVERT = 1106;		// the bomb is over
	// A bomb was caught, and it blasts: sent by GL11BombEffect under GL11EventDefine's names.
	public const int KEY_GAMEGETBOMB = GL11EventDefine.EVENT_CLOSE_OPTION;
	public const int KEY_GAMEBECOMEBLACK = GL11EventDefine.EVENT_UNITY_SHAKE;
	// GL11: the game is complete. GL12Block/GL12Food: the path falls after a wrong step.
	public const int KEY_GAMECOMPLETE = EVENT_CODE.HOLE_WRONG_LATER;
	// GL12Block/GL12Food: the round resets.
	public const int KEY_RESETGAME = EVENT_CODE.RESET_GAME;
}
