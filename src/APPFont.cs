using UnityEngine;

/// <summary>
/// The app-wide label font style, edited by DebugMgr and applied by IWFontConfig.setLabelGlobal.
/// A class, so the editor can assign its fields through IWFontConfig.Singleton.APPFont.
/// </summary>
public class APPFont {
	public int Font_Size = 30;
	public int Font_SpacingX = 0;
	public int Font_SpacingY = 0;
	// Shadow offset in pixels.
	public int Font_Effx = 1;
	public int Font_Effy = 1;
	public Color Font_Color = new Color(1f,1f,1f,1f);
	public Color Font_EffectColor = new Color(0f,0f,0f,1f);
}
