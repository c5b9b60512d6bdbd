using UnityEngine;

/// <summary>
/// Layout of one localized label on a page: text key, box size, local position and pivot. Saved
/// with IWFontConfig as JSON, so every member is a plain public field.
/// </summary>
[System.Serializable]
public class IWTextLayout {
	public string key;
	public int width;
	public int height;
	public int px;
	public int py;
	// The UIWidget.Pivot name, for example "TopLeft".
	public string pivot;
}
