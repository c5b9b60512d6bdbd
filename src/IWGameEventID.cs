
/// <summary>
/// Events of the book's shell (home menu, navigation bar, parents' panel), listened to by
/// IWSoundListenerEvent for the click sounds. Used as int ids: (int)IWGameEventID.X.
/// The raw ids 115 (a level is about to load), 116 (a level was loaded) and 118 (the narration of
/// a story page ended) are the shell's too; no id here or in the games takes those values.
/// </summary>
public enum IWGameEventID {
	IW_EVENT_OnHomeEnterButton = 101,	// 主菜单 start button of the home level
	IW_SOUND_ParentTopSound = 102,		// 家长提示 the parents' panel pops up
	IW_SOUND_TurnPageSound = 103,		// 翻页 page turn (SpriteLeft / SpriteRight)
	IW_EVENT_OnReturnHone = 104,		// 返回 back to the home level (SpriteHome)
	IW_EVENT_OnEnterMenu = 105,			// 进度条菜单 the menu (SpriteMenu)
}
