// Stand-in for UIWidget (NGUI): the base of labels and sprites; holds size and pivot, draws nothing.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	// Where the widget's anchor point sits on its rectangle.
	public enum Pivot
	{
		TopLeft,
		Top,
		TopRight,
		Left,
		Center,
		Right,
		BottomLeft,
		Bottom,
		BottomRight,
	}

	[SerializeField] int mWidth = 100;
	[SerializeField] int mHeight = 100;
	[SerializeField] Pivot mPivot = Pivot.Center;
	[SerializeField] Color mColor = Color.white;

	public int width
	{
		get { return mWidth; }
		set { mWidth = value; }
	}

	public int height
	{
		get { return mHeight; }
		set { mHeight = value; }
	}

	public Pivot pivot
	{
		get { return mPivot; }
		set { mPivot = value; }
	}

	// Tint (IWFontConfig.setLabelGlobal applies the font colour to labels).
	public Color color
	{
		get { return mColor; }
		set { mColor = value; }
	}
}
