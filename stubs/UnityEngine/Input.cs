// Stand-in for the Unity 4 engine (UnityEngine): not the engine itself. Input as the scripts read it;
// the host sets each frame's input through Engine.Mouse, Engine.Touches and Engine.Key.
using System.Collections.Generic;

namespace UnityEngine {

	public enum KeyCode { None = 0, Escape = 27 }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch {
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		public TouchPhase phase { get; set; }
	}

	public static class Input {
		internal static Vector3 mouse;
		internal static bool mouseHeld, mouseDown, mouseUp;
		internal static Touch[] frameTouches = new Touch[0];
		internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

		public static Vector3 mousePosition { get { return mouse; } }
		public static int touchCount { get { return frameTouches.Length; } }
		public static Touch[] touches { get { return (Touch[])frameTouches.Clone(); } }

		public static Touch GetTouch (int index) { return frameTouches[index]; }
		public static bool GetKeyDown (KeyCode key) { return keysDown.Contains(key); }
		public static bool GetMouseButtonDown (int button) { return button == 0 && mouseDown; }
		public static bool GetMouseButtonUp (int button) { return button == 0 && mouseUp; }

		// Called by the engine after each frame: presses, releases, keys and touches last one frame.
		internal static void EndFrame () {
			mouseDown = mouseUp = false;
			frameTouches = new Touch[0];
			keysDown.Clear();
		}
	}
}
