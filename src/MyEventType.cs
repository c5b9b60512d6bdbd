
/// <summary>
/// Events of GL10 (the ant fight) under their other names. Where GL10EventDefine names the same
/// event, the value is that one, so sender and listener meet.
/// </summary>
public static class MyEventType {
	public const int EVENT_SDM_GAME_START = GL10EventDefine.EVENT_GAME_STATR;
	public const int EVENT_SDM_START_TEXT_END = 201;	// GL10Start broadcasts it when the countdown ends
	public const int EVENT_SDM_FIGHT_START = 1011;
	public const int EVENT_SDM_FIGHT_CLICK = 1012;		// 0: drum position, 1: tap count
	public const int EVENT_SDM_FIGHT_CLICK_SUCCESS = GL10EventDefine.EVENT_PlayerA_TO_Punch;
	public const int EVENT_SDM_GAME_OVER = GL10EventDefine.EVENT_PlayerLoseOrWin;
	public const int EVENT_SDM_FIGHT_WATER_EFFECT = GL10EventDefine.EVENT_PlayerLoseUI;
	public const int EVENT_SDM_FIGHT_FIRST_PROPER = GL10EventDefine.EVENT_GETNUHUO;		// strength pill (Daliwan)
	public const int EVENT_SDM_FIGHT_SECOND_PROPER = GL10EventDefine.EVENT_GETSHANDIAN;	// lightning (Shandian)
	public const int EVENT_SDM_FIGHT_THIRD_PROPER = GL10EventDefine.EVENT_GETDUYAN;		// poison mushroom (Dumogu)
	public const int EVENT_SDM_GAME_SUCCESS = GL10EventDefine.EVENT_VICTORY_COMPLETE;
}
