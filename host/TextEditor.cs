// The text-layout editor in a scene: DebugMgr, which puts the loaded level's text labels (IWFontConfig's layouts) on
// screen and edits them (click, double click, keys C and N, its IMGUI windows), and the "Container" screen beside them.
using UnityEngine;

namespace AntHost
{
	public static class TextEditor
	{
		// Adds the editor to a scene being built; the labels are its children.
		public static void Build(SceneKit s)
		{
			var panel = s.Root("PanelText");
			// NGUI's pixels: the UI camera sees 2 units over the screen's 768 px.
			panel.transform.localScale = Vector3.one / 384f;
			panel.AddComponent<DebugMgr>();
			// In front of the labels: while a window is open it is up and takes their clicks.
			var screen = SceneKit.Child(panel, "Container", 0f, 0f, -1f, false);
			screen.transform.localScale = Vector3.one;
			screen.AddComponent<BoxCollider>().size = new Vector3(Screen.width, Screen.height, 1f);
			Scenes.SetLayer(panel.transform, Scenes.UILayer);
		}
	}
}
