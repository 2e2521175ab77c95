// Stand-in for Unity's Input and Screen: touches and the emulated mouse the frame driver feeds in.
using System.Collections.Generic;

namespace UnityEngine {
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public enum KeyCode { None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32, A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z, UpArrow = 273, DownArrow, RightArrow, LeftArrow, Home = 278, Menu = 319, Mouse0 = 323, Mouse1, Mouse2 }

	public struct Touch {
		public int fingerId { get; internal set; }
		public Vector2 position { get; internal set; }
		public Vector2 deltaPosition { get; internal set; }
		public float deltaTime { get; internal set; }
		public int tapCount { get; internal set; }
		public TouchPhase phase { get; internal set; }
	}

	public static class Input {
		internal static Touch[] touchList = new Touch[0];
		internal static bool mouseDown, mouseHeld, mouseUp, pressed;
		internal static Vector3 mousePos;
		internal static Vector2 pressPoint;
		internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>(), upNext = new HashSet<KeyCode>();

		public static bool GetKeyDown(KeyCode k) => down.Contains(k) || (k == KeyCode.Mouse0 && mouseDown);
		/// <summary>
		/// A key other than Mouse0 reads true here only in the frame it is pressed, since down is
		/// cleared every frame, while Unity's GetKey stays true for as long as the key is held.
		/// </summary>
		public static bool GetKey(KeyCode k) => down.Contains(k) || (k == KeyCode.Mouse0 && mouseHeld);
		public static bool GetKeyUp(KeyCode k) => up.Contains(k) || (k == KeyCode.Mouse0 && mouseUp);
		public static bool GetMouseButtonDown(int b) => b == 0 && mouseDown;
		public static bool GetMouseButton(int b) => b == 0 && mouseHeld;
		public static bool GetMouseButtonUp(int b) => b == 0 && mouseUp;
		public static Vector3 mousePosition => mousePos;
		public static int touchCount => touchList.Length;
		public static Touch[] touches => (Touch[])touchList.Clone();
		public static Touch GetTouch(int i) => touchList[i];
		internal static Vector2 GuiMouse => new Vector2(mousePos.x, Screen.height - mousePos.y);

		internal static void Set(TouchPhase phase, float x, float y, Vector2 delta) {
			mousePos = new Vector3(x, Screen.height - y, 0);
			// Every touch has fingerId 0, tapCount 1 and deltaTime 0.02 s whatever the input,
			// where Unity reports the device's own values.
			touchList = new[] { new Touch { position = mousePos, deltaPosition = delta, deltaTime = 0.02f, tapCount = 1, phase = phase } };
			mouseDown = phase == TouchPhase.Began;
			mouseUp = phase == TouchPhase.Ended;
			mouseHeld = !mouseUp;
			if (mouseDown) { pressed = true; pressPoint = new Vector2(x, y); }
		}
		internal static void EndFrame() {
			if (mouseUp) pressed = false;
			touchList = new Touch[0];
			mouseDown = mouseHeld = mouseUp = false;
			down.Clear(); up.Clear();
			up.UnionWith(upNext); upNext.Clear();
		}
		internal static void Clear() { EndFrame(); up.Clear(); pressed = false; mousePos = Vector3.zero; }
	}

	public static class Screen {
		public static int width { get; internal set; } = 960;
		public static int height { get; internal set; } = 640;
	}
}
