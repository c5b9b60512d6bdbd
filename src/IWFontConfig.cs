using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// Font style and text layouts of the book's labels, edited in game by DebugMgr/DebugDraw.
/// Loaded from FilePath when first used and written back by SaveDataObject.
/// </summary>
public class IWFontConfig {

	private static IWFontConfig m_Singleton = null;
	public static IWFontConfig Singleton {
		get {
			if (m_Singleton == null) {
				m_Singleton = new IWFontConfig();
				m_Singleton.Load();
			}
			return m_Singleton;
		}
	}

	/// <summary>
	/// The JSON file of the config: IWFontConfig.json in Application.dataPath.
	/// </summary>
	public static string FilePath {
		get { return Application.dataPath + "/IWFontConfig.json"; }
	}

	private APPFont m_APPFont = new APPFont();
	public APPFont APPFont {
		get { return m_APPFont; }
	}

	private List<IWLevelLayout> m_Levels = new List<IWLevelLayout>();

	/// <summary>
	/// The layouts of the loaded level, made empty on first use.
	/// </summary>
	public IWLevelLayout CurrentLevelLayout {
		get {
			string name = Application.loadedLevelName;
			IWLevelLayout level = m_Levels.Find(l => l.level == name);
			if (level == null) {
				level = new IWLevelLayout();
				level.level = name;
				m_Levels.Add(level);
			}
			return level;
		}
	}

	/// <summary>
	/// Applies the global font style to one label.
	/// </summary>
	public void setLabelGlobal(UILabel label){
		label.fontSize = m_APPFont.Font_Size;
		label.spacingX = m_APPFont.Font_SpacingX;
		label.spacingY = m_APPFont.Font_SpacingY;
		label.color = m_APPFont.Font_Color;
		label.effectColor = m_APPFont.Font_EffectColor;
		label.effectDistance = new Vector2(m_APPFont.Font_Effx, m_APPFont.Font_Effy);
	}

	/// <summary>
	/// Makes the editable label of a layout, beside the level's other editable labels, or else on
	/// the editor's object (DebugMgr), which holds the "Container" screening DebugDraw needs.
	/// Child 0 is the hidden outline. The caller has already added the layout to CurrentLevelLayout.
	/// </summary>
	public void addOne(IWTextLayout layout){
		GameObject go = new GameObject(layout.key);
		Transform parent = LabelParent();
		if (parent != null) go.transform.parent = parent;
		go.transform.localPosition = new Vector3(layout.px, layout.py, 0f);

		GameObject line = new GameObject("Line");
		line.transform.parent = go.transform;
		line.transform.localPosition = Vector3.zero;
		line.AddComponent<UISprite>();
		// Parenting kept the world scale; a widget's own scale is one under the UI root's pixel scale.
		go.transform.localScale = Vector3.one;

		UILabel label = go.AddComponent<UILabel>();
		label.width = layout.width;
		label.height = layout.height;
		label.pivot = ParsePivot(layout.pivot);
		setLabelGlobal(label);

		UILocalize localize = go.AddComponent<UILocalize>();
		localize.key = layout.key;
		localize.value = Localization.Get(layout.key);

		DebugDraw draw = go.AddComponent<DebugDraw>();
		draw.TextLayout = layout;

		// NGUI's clicks reach a widget through a collider over its rectangle, on its panel's layer.
		string pivot = label.pivot.ToString();
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.size = new Vector3(layout.width, layout.height, 1f);
		box.center = new Vector3(pivot.Contains("Left") ? layout.width / 2 : pivot.Contains("Right") ? -layout.width / 2 : 0,
			pivot.Contains("Top") ? -layout.height / 2 : pivot.Contains("Bottom") ? layout.height / 2 : 0, 0f);
		if (parent != null) go.layer = parent.gameObject.layer;
	}

	/// <summary>
	/// Writes the font style and every level's layouts to FilePath.
	/// </summary>
	public void SaveDataObject(){
		SaveData data = new SaveData();
		data.Font_Size = m_APPFont.Font_Size;
		data.Font_SpacingX = m_APPFont.Font_SpacingX;
		data.Font_SpacingY = m_APPFont.Font_SpacingY;
		data.Font_Effx = m_APPFont.Font_Effx;
		data.Font_Effy = m_APPFont.Font_Effy;
		data.Font_Color = FromColor(m_APPFont.Font_Color);
		data.Font_EffectColor = FromColor(m_APPFont.Font_EffectColor);
		data.levels = m_Levels;
		IWUtils.WriteObjectToJson(data, FilePath);
		if (Debug.isDebugBuild) Debug.Log("IWFontConfig saved to " + FilePath);
	}

	// A missing or unreadable file leaves the defaults.
	void Load(){
		if (!File.Exists(FilePath)) return;
		try {
			SaveData data = LitJson.JsonMapper.ToObject<SaveData>(File.ReadAllText(FilePath));
			m_APPFont.Font_Size = data.Font_Size;
			m_APPFont.Font_SpacingX = data.Font_SpacingX;
			m_APPFont.Font_SpacingY = data.Font_SpacingY;
			m_APPFont.Font_Effx = data.Font_Effx;
			m_APPFont.Font_Effy = data.Font_Effy;
			m_APPFont.Font_Color = ToColor(data.Font_Color, m_APPFont.Font_Color);
			m_APPFont.Font_EffectColor = ToColor(data.Font_EffectColor, m_APPFont.Font_EffectColor);
			if (data.levels != null) m_Levels = data.levels;
		} catch (Exception e) {
			Debug.Log("IWFontConfig: cannot read " + FilePath + ": " + e.Message);
		}
	}

	Transform LabelParent(){
		if (DebugDraw.Current != null) return DebugDraw.Current.transform.parent;
		DebugDraw any = UnityEngine.Object.FindObjectOfType(typeof(DebugDraw)) as DebugDraw;
		if (any != null) return any.transform.parent;
		DebugMgr editor = UnityEngine.Object.FindObjectOfType(typeof(DebugMgr)) as DebugMgr;
		return editor != null ? editor.transform : null;
	}

	static UIWidget.Pivot ParsePivot(string pivot){
		if (!string.IsNullOrEmpty(pivot) && Enum.IsDefined(typeof(UIWidget.Pivot), pivot)) {
			return (UIWidget.Pivot)Enum.Parse(typeof(UIWidget.Pivot), pivot);
		}
		return UIWidget.Pivot.TopLeft;
	}

	static double[] FromColor(Color c){
		return new double[] { c.r, c.g, c.b, c.a };
	}

	static Color ToColor(double[] v, Color fallback){
		if (v == null || v.Length < 4) return fallback;
		return new Color((float)v[0], (float)v[1], (float)v[2], (float)v[3]);
	}

	/// <summary>
	/// The file's shape. Colours are stored as [r, g, b, a].
	/// </summary>
	public class SaveData {
		public int Font_Size;
		public int Font_SpacingX;
		public int Font_SpacingY;
		public int Font_Effx;
		public int Font_Effy;
		public double[] Font_Color;
		public double[] Font_EffectColor;
		public List<IWLevelLayout> levels;
	}
}
