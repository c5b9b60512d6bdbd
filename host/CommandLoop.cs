// The host's command loop: typed commands drive the engine stand-in's input and frame loop, as a player would.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;

namespace AntHost
{
	public class CommandLoop
	{
		readonly TextWriter m_out;
		bool m_quit;

		public CommandLoop(TextWriter output)
		{
			m_out = output;
		}

		// Registers the scene builders and loads the home level, as the player does at start-up.
		public void Boot()
		{
			Application.dataPath = System.IO.Path.Combine(AppContext.BaseDirectory, "Data");
			Scenes.RegisterAll();
			HomeBundle.Register(HomeBundle.ShippedUrl(), false);
			HomeBundle.Register(HomeBundle.UpdateUrl(), true);
			Application.LoadLevel(Scenes.Home);
			// The home screen is up for a moment before the first command, as it is for a player.
			Engine.Run(1f);
		}

		public void Run(TextReader input)
		{
			string line;
			while (!m_quit && (line = input.ReadLine()) != null) {
				Execute(line);
			}
		}

		public void Execute(string line)
		{
			var a = line.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
			if (a.Length == 0 || a[0].StartsWith("#")) {
				return;
			}
			try {
				switch (a[0]) {
				case "levels":
					foreach (var name in Engine.Levels) {
						m_out.WriteLine(name);
					}
					break;
				case "load":
					Need(a, 2);
					if (!Engine.Levels.Contains(a[1])) {
						throw new ArgumentException("no level " + a[1] + " (see: levels)");
					}
					// Through the shell's loader when it is there, as the app's own buttons load levels.
					if (Singleton<IWNguiMgr>.Single != null) {
						Singleton<IWNguiMgr>.Single.LoadLevel(a[1]);
					} else {
						Application.LoadLevel(a[1]);
					}
					Engine.Step();
					break;
				case "tap":
					Need(a, 3);
					Press(Num(a[1]), Num(a[2]));
					Engine.Step();
					Release();
					break;
				case "drag":
					Need(a, 6);
					Drag(Num(a[1]), Num(a[2]), Num(a[3]), Num(a[4]), Num(a[5]));
					break;
				case "press":
					Need(a, 3);
					Press(Num(a[1]), Num(a[2]));
					break;
				case "release":
					Release();
					break;
				case "wait":
					Need(a, 2);
					Engine.Run(Num(a[1]));
					break;
				case "key":
					Need(a, 2);
					KeyCode key;
					if (!Enum.TryParse(a[1], true, out key)) {
						throw new ArgumentException("no key " + a[1]);
					}
					Input.PressKey(key);
					Engine.Step();
					break;
				case "click":
					Need(a, 2);
					var target = FindOrThrow(Rest(line));
					if (!target.activeInHierarchy) {
						throw new ArgumentException(Rest(line) + " is hidden: no click");
					}
					UICamera.Click(target);
					Engine.Step();
					break;
				case "type":
					Need(a, 2);
					GUI.Type(Rest(line));
					Engine.Step();
					break;
				case "pause":
					Need(a, 2);
					// What the engine sends every live object when the app goes to the background (on) and comes back (off).
					foreach (var root in Engine.Roots) {
						root.BroadcastMessage("OnApplicationPause", a[1] == "on", SendMessageOptions.DontRequireReceiver);
					}
					Engine.Step();
					break;
				case "show":
					Need(a, 2);
					// `show <path>/*`: each child of <path> (children may share a name, as clones do).
					if (Rest(line).EndsWith("/*")) {
						foreach (Transform c in FindOrThrow(Rest(line).TrimEnd('*').TrimEnd('/')).transform) {
							Show(c.gameObject);
						}
					} else {
						Show(FindOrThrow(Rest(line)));
					}
					break;
				case "quit":
					m_quit = true;
					break;
				default:
					throw new ArgumentException("unknown command " + a[0] + " (levels, load, tap, drag, press, release, wait, key, type, click, pause, show, quit)");
				}
			}
			catch (ArgumentException e) {
				m_out.WriteLine("? " + e.Message);
			}
		}

		// Presses at a world point: the mouse goes down there for the next frame.
		void Press(float x, float y)
		{
			Input.SetMousePosition(ToScreen(x, y));
			Input.SetMouseButton(true);
			Engine.Step();
		}

		void Release()
		{
			Input.SetMouseButton(false);
			Engine.Step();
		}

		void Drag(float x1, float y1, float x2, float y2, float seconds)
		{
			Press(x1, y1);
			int frames = Math.Max(1, (int)Math.Ceiling(seconds / Engine.FrameTime));
			for (int i = 1; i <= frames; i++) {
				float t = (float)i / frames;
				Input.SetMousePosition(ToScreen(x1 + (x2 - x1) * t, y1 + (y2 - y1) * t));
				Engine.Step();
			}
			Release();
		}

		static Vector3 ToScreen(float x, float y)
		{
			var cam = Camera.main;
			if (cam == null) {
				throw new ArgumentException("no main camera in this level");
			}
			return cam.WorldToScreenPoint(new Vector3(x, y, 0f));
		}

		// Finds an object by name or '/' path, inactive ones too.
		public static GameObject Find(string path)
		{
			var first = path.Split('/')[0];
			foreach (var root in Engine.Roots) {
				if (root.name == path) {
					return root;
				}
				if (root.name == first && path.Length > first.Length) {
					var t = root.transform.Find(path.Substring(first.Length + 1));
					if (t != null) {
						return t.gameObject;
					}
				}
			}
			foreach (var root in Engine.Roots) {
				var t = Deep(root.transform, path);
				if (t != null) {
					return t.gameObject;
				}
			}
			return null;
		}

		static Transform Deep(Transform t, string path)
		{
			var hit = t.Find(path);
			if (hit != null) {
				return hit;
			}
			foreach (Transform c in t) {
				hit = Deep(c, path);
				if (hit != null) {
					return hit;
				}
			}
			return null;
		}

		static GameObject FindOrThrow(string path)
		{
			var go = Find(path);
			if (go == null) {
				throw new ArgumentException("no object " + path);
			}
			return go;
		}

		void Show(GameObject go)
		{
			var sb = new StringBuilder();
			var p = go.transform.position;
			sb.AppendFormat(CultureInfo.InvariantCulture, "{0}: active={1} pos=({2:0.##}, {3:0.##}, {4:0.##})",
				go.name, go.activeInHierarchy ? "yes" : (go.activeSelf ? "self" : "no"), p.x, p.y, p.z);
			var anim = go.GetComponent<Animator>();
			if (anim != null) {
				sb.Append(" anim=" + Inspect.AnimatorState(anim));
			}
			var state = Inspect.CurrentState(go);
			if (state != null) {
				sb.Append(" state=" + state);
			}
			var names = go.transform.Cast<Transform>().Select(c => c.name).ToArray();
			if (names.Length > 0) {
				sb.Append(" children=[" + string.Join(", ", names) + "]");
			}
			var label = go.GetComponent<UILabel>();
			if (label != null) {
				sb.Append(" label=" + label.width + "x" + label.height + " color=" + label.color);
			}
			var sprite = go.GetComponent<SpriteRenderer>();
			if (sprite != null && sprite.sprite != null) {
				sb.Append(" sprite=" + sprite.sprite.name);
			}
			// A texture the code put on the material shows only while the object is not turned away from the camera.
			var r = go.GetComponent<Renderer>();
			if (r != null && r.sharedMaterial != null && r.sharedMaterial.mainTexture != null && go.transform.forward.z > 0.01f) {
				sb.Append(" texture=" + r.sharedMaterial.mainTexture.name);
			}
			m_out.WriteLine(sb.ToString());
		}

		static void Need(string[] a, int n)
		{
			if (a.Length < n) {
				throw new ArgumentException(a[0] + ": expected " + (n - 1) + " argument(s)");
			}
		}

		static string Rest(string line)
		{
			line = line.Trim();
			return line.Substring(line.IndexOfAny(new[] { ' ', '\t' }) + 1).Trim();
		}

		static float Num(string s)
		{
			float f;
			if (!float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out f)) {
				throw new ArgumentException("not a number: " + s);
			}
			return f;
		}
	}
}
