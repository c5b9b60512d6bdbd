// Stand-in for Input, KeyCode, Touch and TouchPhase (UnityEngine): mouse button 0 and keys set by the host, one frame at a time.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position { get; internal set; }
		public Vector2 deltaPosition { get; internal set; }
		public TouchPhase phase { get; internal set; }
	}

	public enum KeyCode
	{
		None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
		Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		Delete = 127,
		UpArrow = 273, DownArrow, RightArrow, LeftArrow,
		F1 = 282, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12,
		RightShift = 303, LeftShift, RightControl, LeftControl, RightAlt, LeftAlt,
		Mouse0 = 323, Mouse1, Mouse2,
	}

	public static class Input
	{
		// What the host asked for, in order: each button change is seen by the game in a frame of its own,
		// so a press and release set between two frames still give one down frame and one up frame.
		struct ButtonChange { public bool down; public Vector3 position; }
		static readonly Queue<ButtonChange> s_pending = new Queue<ButtonChange>();
		static bool s_lastQueued;
		static Vector3 s_hostPosition;
		static readonly List<KeyCode> s_pendingKeys = new List<KeyCode>();

		// This frame's state.
		static Vector3 s_position, s_prevPosition;
		static bool s_held, s_down, s_up;
		static readonly HashSet<KeyCode> s_keysDown = new HashSet<KeyCode>();
		static Touch[] s_touches = new Touch[0];

		// --- stand-in-only setters (host) ---
		public static void SetMousePosition(Vector3 screen)
		{
			s_hostPosition = new Vector3(screen.x, screen.y, 0f);
		}

		public static void SetMouseButton(bool down)
		{
			if (down == s_lastQueued) {
				return;
			}
			s_lastQueued = down;
			s_pending.Enqueue(new ButtonChange { down = down, position = s_hostPosition });
		}

		public static void PressKey(KeyCode key)
		{
			s_pendingKeys.Add(key);
		}

		// --- frame hooks (Engine.Step) ---
		internal static void BeginFrame()
		{
			s_prevPosition = s_position;
			bool held = s_held;
			if (s_pending.Count > 0) {
				var c = s_pending.Dequeue();
				held = c.down;
				// With more changes queued, this frame sees the position the change was made at.
				s_position = s_pending.Count > 0 ? c.position : s_hostPosition;
			} else {
				s_position = s_hostPosition;
			}
			s_down = held && !s_held;
			s_up = !held && s_held;
			s_held = held;

			s_keysDown.Clear();
			foreach (var k in s_pendingKeys) {
				s_keysDown.Add(k);
			}
			s_pendingKeys.Clear();

			// Button 0 is also reported as one touch.
			if (s_held || s_up) {
				var t = new Touch();
				t.position = new Vector2(s_position.x, s_position.y);
				if (s_down) {
					t.phase = TouchPhase.Began;
				} else {
					t.deltaPosition = new Vector2(s_position.x - s_prevPosition.x, s_position.y - s_prevPosition.y);
					if (s_up) {
						t.phase = TouchPhase.Ended;
					} else if (t.deltaPosition.x != 0f || t.deltaPosition.y != 0f) {
						t.phase = TouchPhase.Moved;
					} else {
						t.phase = TouchPhase.Stationary;
					}
				}
				s_touches = new[] { t };
			} else {
				s_touches = new Touch[0];
			}
		}

		// Nothing to do: the next BeginFrame works out the new state. Until then the last frame's state can
		// still be read (host and tests look at it after Engine.Step).
		internal static void EndFrame()
		{
		}

		// Engine.Reset: forget everything.
		internal static void Reset()
		{
			s_pending.Clear();
			s_pendingKeys.Clear();
			s_keysDown.Clear();
			s_lastQueued = s_held = s_down = s_up = false;
			s_hostPosition = s_position = s_prevPosition = Vector3.zero;
			s_touches = new Touch[0];
		}

		// --- Unity API ---
		public static Vector3 mousePosition { get { return s_position; } }

		public static bool GetMouseButton(int button) { return button == 0 && s_held; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && s_down; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && s_up; }

		public static int touchCount { get { return s_touches.Length; } }

		public static Touch GetTouch(int index)
		{
			if (index < 0 || index >= s_touches.Length) {
				throw new System.ArgumentException("Index out of bounds.");
			}
			return s_touches[index];
		}

		public static bool GetKeyDown(KeyCode key) { return s_keysDown.Contains(key); }
	}
}
