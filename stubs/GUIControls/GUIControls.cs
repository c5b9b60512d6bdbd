// Stand-in for GUIControls (a community IMGUI helper): the colour picker of the text-layout editor.
using UnityEngine;

public static class GUIControls
{
	// Shows the caption and one slider per channel inside the current GUI window; returns the
	// colour as the sliders leave it. The wheel texture is not drawn.
	public static Color RGBCircle(Color current, string caption, Texture2D wheel)
	{
		GUI.Label(new Rect(10, 20, 200, 20), caption);
		Color c = current;
		c.r = Channel(45, "R", c.r);
		c.g = Channel(70, "G", c.g);
		c.b = Channel(95, "B", c.b);
		c.a = Channel(120, "A", c.a);
		return c;
	}

	static float Channel(float y, string name, float v)
	{
		GUI.Label(new Rect(10, y, 20, 20), name);
		return Mathf.Clamp01(GUI.HorizontalScrollbar(new Rect(30, y, 160, 20), v, 0.05f, 0f, 1.05f));
	}
}
