// The text-layout editor in a scene: the loaded level's text labels (IWFontConfig's layouts), the "Container" screen
// beside them and DebugMgr, which edits them (click, double click, keys C and N, its IMGUI windows).
using System;
using UnityEngine;

namespace AntHost
{
	public static class TextEditor
	{
		// Adds the editor to a scene being built. The labels are placed once the level is loaded, from the layouts that
		// IWFontConfig holds for it; a level with none saved yet gets `texts`, the labels its scene holds.
		public static GameObject Build(SceneKit s, params IWTextLayout[] texts)
		{
			var panel = s.Root("PanelText");
			// NGUI's pixels: the UI camera sees 2 units over the screen's 768 px.
			panel.transform.localScale = Vector3.one / 384f;
			panel.AddComponent<DebugMgr>();
			// In front of the labels: while a window is open it is up and takes their clicks.
			var screen = SceneKit.Child(panel, "Container", 0f, 0f, -1f, false);
			screen.transform.localScale = Vector3.one;
			screen.AddComponent<BoxCollider>().size = new Vector3(Screen.width, Screen.height, 1f);
			panel.AddComponent<TextLabels>().Texts = texts;
			Scenes.SetLayer(panel.transform, Scenes.UILayer);
			return panel;
		}

		public static IWTextLayout Text(string key, int width, int height, int px, int py, string pivot = "TopLeft")
		{
			return new IWTextLayout { key = key, width = width, height = height, px = px, py = py, pivot = pivot };
		}
	}

	// Places the loaded level's labels: IWFontConfig keys the layouts by Application.loadedLevelName, set after the build.
	public class TextLabels : MonoBehaviour
	{
		public IWTextLayout[] Texts;

		void Start()
		{
			var level = IWFontConfig.Singleton.CurrentLevelLayout;
			if (level.levelTexts.Count == 0 && Texts != null) {
				level.levelTexts.AddRange(Texts);
			}
			foreach (var t in level.levelTexts) {
				Label(t);
			}
		}

		// An editable label as a scene holds one: UILabel, UILocalize and DebugDraw on its layout, the hidden outline as
		// child 0, and the collider that NGUI's clicks reach (placed by the pivot).
		void Label(IWTextLayout t)
		{
			// A child keeps its world scale when parented, so under the panel's pixel scale it is set back to one.
			var go = SceneKit.Child(gameObject, t.key, t.px, t.py);
			go.transform.localScale = Vector3.one;
			var line = SceneKit.Child(go, "Line");
			line.transform.localScale = Vector3.one;
			line.AddComponent<UISprite>();
			var label = go.AddComponent<UILabel>();
			label.width = t.width;
			label.height = t.height;
			label.pivot = (UIWidget.Pivot)Enum.Parse(typeof(UIWidget.Pivot), t.pivot);
			IWFontConfig.Singleton.setLabelGloal(label);
			go.AddComponent<UILocalize>().key = t.key;
			go.AddComponent<DebugDraw>().TextLayout = t;
			var box = go.AddComponent<BoxCollider>();
			box.size = new Vector3(t.width, t.height, 1f);
			box.center = new Vector3(t.pivot.Contains("Left") ? t.width / 2 : t.pivot.Contains("Right") ? -t.width / 2 : 0,
				t.pivot.Contains("Top") ? -t.height / 2 : t.pivot.Contains("Bottom") ? t.height / 2 : 0, 0f);
			Scenes.SetLayer(go.transform, gameObject.layer);
		}
	}
}
