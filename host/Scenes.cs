// The scenes: Unity keeps them as assets, so the host holds each as a builder that makes what that scene holds.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace AntHost
{
	public static partial class Scenes
	{
		public const string Home = IWLevelConfig.HomeLevel;

		// The build settings: the home level first, then the book's levels in IWLevelConfig's order.
		public static readonly string[] BuildSettings = { Home, "AL1", "SL2", "Game02", "AL3", "SL4", "G4", "SL5", "SL6", "GL06",
			"SL7", "GL07", "SL8", "SL9", "SL10", "GL10", "SL11", "GL11", "SL12", "GL12", "SL13", "SL14" };

		public static void RegisterAll()
		{
			// A level's builder is the method Build<level> of this class (each scene in its own file).
			foreach (var level in BuildSettings) {
				string name = level;
				var method = typeof(Scenes).GetMethod("Build" + name, BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public);
				Engine.RegisterLevel(name, method != null ? (Action)Delegate.CreateDelegate(typeof(Action), method) : () => BuildBlank(name));
			}
		}

		// A level whose scene is not built yet: only its camera.
		static void BuildBlank(string name)
		{
			var s = new SceneKit();
			s.MainCamera();
			s.Done();
		}

		// The first scene: the app's manager, the shell UI kept across levels (navigation bar and settings panel),
		// the sound services and the cross-promotion panel.
		static void BuildHome()
		{
			var s = new SceneKit();
			s.MainCamera();
			// The app's manager and the sound services share one kept object, so a second visit to this level,
			// whose copy of the manager removes itself, leaves no second copy of them either.
			var app = s.Root("AntManager");
			app.AddComponent<AntManager>();

			var ui = s.Root("UI Root");
			var uiCam = SceneKit.Child(ui, "Camera");
			var camera = uiCam.AddComponent<Camera>();
			camera.orthographicSize = 1f;
			camera.cullingMask = 1 << UILayer;
			uiCam.AddComponent<UICamera>();
			var nav = ui.AddComponent<IWNguiMgr>();

			var bar = SceneKit.Child(ui, "PanelUI", 0f, -0.8f);
			bar.AddComponent<IWPanelUI>();
			float x = -1.2f;
			foreach (var name in new[] { "SpriteHome", "SpriteMenu", "SpriteLeft", "SpriteRight" }) {
				Button(bar, name, x, 0f);
				x += 0.8f;
			}

			var panel = SceneKit.Child(ui, "PanelSetting", 0f, 0f, 0f, false);
			panel.AddComponent<IWPanelSetting>();
			var head = SceneKit.Child(panel, "SpriteHead", 0f, 0.8f);
			Button(head, "SpriteHomeBack", -1f, 0f);
			Toggle(head, "CheckSound", 1f, 0f);
			var read = SceneKit.Child(SceneKit.Child(panel, "Text1"), "ReadMethods", 0f, 0.3f);
			for (int i = 0; i <= 2; i++) {
				Toggle(read, "Container" + i, -0.6f + 0.6f * i, 0f).GetComponent<UIToggle>().group = 1;
			}
			var content = SceneKit.Child(panel.transform.Find("Text1").gameObject, "Content", 0f, -0.1f);
			for (int i = 0; i <= 1; i++) {
				Toggle(content, "Container" + i, -0.3f + 0.6f * i, 0f).GetComponent<UIToggle>().group = 2;
			}
			var link = SceneKit.Child(panel, "Link", 0f, -0.5f);
			x = -1.2f;
			foreach (var name in Enum.GetNames(typeof(IWPanelSetting.LinkType))) {
				Button(link, name, x, 0f);
				x += 0.6f;
			}

			SetLayer(ui.transform, UILayer);

			// The home menu's start button, this level's own: NGUI's onClick calls the kept manager (on a second visit
			// this level's copy of it removes itself).
			var start = Button(s.Root("PanelStart"), "SpriteStart", 0f, -0.8f);
			start.GetComponent<UIButton>().onClick.Add(new EventDelegate(Singleton<IWNguiMgr>.Single ?? nav, "SpriteStart"));
			SetLayer(start.transform.parent, UILayer);

			var music = app.AddComponent<IWSoundBackground>();
			music.m_MatchSound = new List<IWSoundBackground.LevelMatchSound>();
			// Each mini-game's music, as IWSound's BJ_* cues name it.
			foreach (var pair in new[] { "Game02:An_151", "G4:An_152", "GL06:An_153", "GL07:An_157", "GL10:An_154", "GL11:An_155", "GL12:An_156" }) {
				var kv = pair.Split(':');
				music.m_MatchSound.Add(new IWSoundBackground.LevelMatchSound {
					level = kv[0], filename = (AudioClip)Resources.Load("Sound/" + kv[1], typeof(AudioClip)), volume = 1f });
			}
			app.AddComponent<IWSoundReading>();
			app.AddComponent<IWSoundListenerEvent>();
			s.Root("Baby2HomeAd").AddComponent<Baby2HomeAd>();
			TextEditor.Build(s);
			s.Done();
		}

		// NGUI's layer: the UI camera sees only it.
		public const int UILayer = 9;

		public static void SetLayer(Transform t, int layer)
		{
			t.gameObject.layer = layer;
			foreach (Transform c in t) {
				SetLayer(c, layer);
			}
		}

		// An NGUI button: a widget with a collider, which the UI camera's clicks reach.
		static GameObject Button(GameObject parent, string name, float x, float y)
		{
			var go = SceneKit.Child(parent, name, x, y);
			go.AddComponent<UISprite>();
			// About 115 px on a 768 px high screen (the UI camera's height is 2), so the bar does not cover the page.
			go.AddComponent<BoxCollider>().size = new Vector3(0.3f, 0.3f, 1f);
			go.AddComponent<UIButton>();
			return go;
		}

		static GameObject Toggle(GameObject parent, string name, float x, float y)
		{
			var go = Button(parent, name, x, y);
			go.AddComponent<UIToggle>();
			return go;
		}
	}
}
