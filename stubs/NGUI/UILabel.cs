// Stand-in for UILabel (NGUI): a text widget; keeps its text and font settings, renders nothing.
using UnityEngine;

public class UILabel : UIWidget
{
	[SerializeField] string mText = "";
	[SerializeField] int mFontSize = 16;
	[SerializeField] int mSpacingX = 0;
	[SerializeField] int mSpacingY = 0;
	[SerializeField] Color mEffectColor = Color.black;
	[SerializeField] Vector2 mEffectDistance = Vector2.one;

	// Shown text (UILocalize writes it).
	public string text
	{
		get { return mText; }
		set { mText = value ?? ""; }
	}

	// The settings below are what the global font config (IWFontConfig.setLabelGloal) applies.
	public int fontSize
	{
		get { return mFontSize; }
		set { mFontSize = value; }
	}

	public int spacingX
	{
		get { return mSpacingX; }
		set { mSpacingX = value; }
	}

	public int spacingY
	{
		get { return mSpacingY; }
		set { mSpacingY = value; }
	}

	public Color effectColor
	{
		get { return mEffectColor; }
		set { mEffectColor = value; }
	}

	public Vector2 effectDistance
	{
		get { return mEffectDistance; }
		set { mEffectDistance = value; }
	}
}
