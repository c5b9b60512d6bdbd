
/// <summary>
/// Framework events a level listens to.
/// </summary>
public static class IWGameEvents {
	/// <summary>
	/// 当游戏收集完成的时候 the level's collection is complete. In GL06 (the only user) that is the
	/// moment the larva is full and the food is taken away, GLEventDefine.NO_USED_FOOD: one event,
	/// one value.
	/// </summary>
	public const int LV201 = GLEventDefine.NO_USED_FOOD;
}
