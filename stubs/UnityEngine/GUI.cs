// Stand-in for the immediate-mode GUI (UnityEngine): GUI and GUISkin; nothing is drawn, Button answers clicks,
// a text field takes what is typed after a press in it and a scrollbar follows a press held in it.
using System.Collections.Generic;

namespace UnityEngine
{
	public class GUISkin : ScriptableObject
	{
	}

	public static class GUI
	{
		public delegate void WindowFunction(int id);

		// Origins of the windows being drawn: controls inside a window are placed relative to it.
		static readonly Stack<Vector2> s_origins = new Stack<Vector2>();
		static bool s_clickUsed;
		// Where the control under the last press sits on the screen, and the text typed for this frame.
		static Vector2? s_pressed;
		static string s_typed, s_typing;

		public static bool enabled = true;

		// Nothing is drawn: the skin is not kept.
		public static GUISkin skin { set { } }

		// --- frame hook (Engine.Step, before OnGUI) ---
		internal static void BeginFrame()
		{
			s_origins.Clear();
			s_clickUsed = false;
			if (Input.GetMouseButtonDown(0)) {
				s_pressed = null;
			}
			s_typing = s_typed;
			s_typed = null;
		}

		// Stand-in only: the keyboard types text into the field under the last press in the next frame, in place of
		// the field's text.
		public static void Type(string text)
		{
			s_typed = text;
		}

		internal static void Reset()
		{
			BeginFrame();
			s_pressed = null;
			enabled = true;
		}

		// The mouse in GUI coordinates (origin top-left), relative to the current window.
		static Vector2 Mouse()
		{
			var m = Input.mousePosition;
			var o = s_origins.Count > 0 ? s_origins.Peek() : Vector2.zero;
			return new Vector2(m.x - o.x, Screen.height - m.y - o.y);
		}

		static bool Inside(Rect r, Vector2 p)
		{
			return p.x >= r.x && p.x < r.x + r.width && p.y >= r.y && p.y < r.y + r.height;
		}

		// True in the frame the mouse button went down inside the rect (once per click).
		public static bool Button(Rect position, string text)
		{
			if (!enabled || s_clickUsed || !Input.GetMouseButtonDown(0) || !Inside(position, Mouse())) {
				return false;
			}
			s_clickUsed = true;
			return true;
		}

		public static void Label(Rect position, string text) { }

		// Whether the last press went down in this control (a press in it now makes it so).
		static bool Pressed(Rect position)
		{
			var o = s_origins.Count > 0 ? s_origins.Peek() : Vector2.zero;
			var at = new Vector2(o.x + position.x, o.y + position.y);
			if (enabled && Input.GetMouseButtonDown(0) && Inside(position, Mouse())) {
				s_pressed = at;
			}
			return s_pressed == at;
		}

		public static string TextField(Rect position, string text)
		{
			return Pressed(position) && s_typing != null ? s_typing : text;
		}

		// While the press that went down in it is held, the value follows the mouse across the bar.
		public static float HorizontalScrollbar(Rect position, float value, float size, float leftValue, float rightValue)
		{
			if (!Pressed(position) || !Input.GetMouseButton(0)) {
				return value;
			}
			return leftValue + (rightValue - size - leftValue) * Mathf.Clamp01((Mouse().x - position.x) / position.width);
		}

		// Calls the window's function at once, with controls placed relative to the window.
		public static Rect Window(int id, Rect clientRect, WindowFunction func, string text)
		{
			var parent = s_origins.Count > 0 ? s_origins.Peek() : Vector2.zero;
			s_origins.Push(new Vector2(parent.x + clientRect.x, parent.y + clientRect.y));
			try {
				if (func != null) {
					func(id);
				}
			} finally {
				s_origins.Pop();
			}
			return clientRect;
		}

		public static void DragWindow() { }
	}
}
