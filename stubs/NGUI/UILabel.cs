// Stand-in for UILabel (NGUI): a text widget; renders nothing, so its text and font settings are not kept, as
// nothing reads them.
using UnityEngine;

public class UILabel : UIWidget
{
	// Shown text (UILocalize writes it).
	public string text { set { } }

	// The settings below are what the global font config (IWFontConfig.setLabelGlobal) applies.
	public int fontSize { set { } }

	public int spacingX { set { } }

	public int spacingY { set { } }

	public Color effectColor { set { } }

	public Vector2 effectDistance { set { } }
}
