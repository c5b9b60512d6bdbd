using System.Collections.Generic;

/// <summary>
/// The text layouts of one level (scene), kept by IWFontConfig.
/// </summary>
[System.Serializable]
public class IWLevelLayout {
	public string level;
	public List<IWTextLayout> levelTexts = new List<IWTextLayout>();
}
