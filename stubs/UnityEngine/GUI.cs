// Stand-in for Unity's immediate-mode GUI: groups, clipping, the GUI matrix, buttons fed by the emulated mouse, and a record of what was drawn.
using System.Collections.Generic;

namespace UnityEngine {
	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
	public enum ScaleMode { StretchToFill, ScaleAndCrop, ScaleToFit }

	public class GUIStyleState {
		public Texture2D background;
		public Color textColor = Color.black;
		internal GUIStyleState Copy() => new GUIStyleState { background = background, textColor = textColor };
	}

	public class GUIStyle {
		public GUIStyleState normal = new GUIStyleState(), active = new GUIStyleState(), hover = new GUIStyleState(), focused = new GUIStyleState();
		public string name = "";
		public int fontSize;
		public TextAnchor alignment;
		public bool wordWrap;
		public GUIStyle() { }
		public GUIStyle(GUIStyle o) {
			normal = o.normal.Copy(); active = o.active.Copy(); hover = o.hover.Copy(); focused = o.focused.Copy();
			name = o.name; fontSize = o.fontSize; alignment = o.alignment; wordWrap = o.wordWrap;
		}
		static GUIStyle _none;
		public static GUIStyle none => _none ?? (_none = new GUIStyle { name = "none" });
	}

	public class GUISkin : Object { }

	public static class GUI {
		public delegate void WindowFunction(int id);
		struct Group { public Vector2 origin; public Rect clip; }
		static readonly Stack<Group> stack = new Stack<Group>();
		static Group cur;
		internal static bool used;

		public static bool enabled { get; set; } = true;
		public static Color color { get; set; } = Color.white;
		public static int depth { get; set; }
		public static Matrix4x4 matrix { get; set; } = Matrix4x4.identity;
		public static GUISkin skin { get; set; } = new GUISkin();

		internal static void Reset() { used = false; depth = 0; BeginBehaviour(); }
		internal static void BeginBehaviour() {
			enabled = true; color = Color.white; matrix = Matrix4x4.identity;
			stack.Clear();
			cur = new Group { origin = Vector2.zero, clip = new Rect(-1e6f, -1e6f, 2e6f, 2e6f) };
		}

		static Rect Clip(Rect r, out bool visible) {
			var g = new Rect(r.x + cur.origin.x, r.y + cur.origin.y, r.width, r.height);
			var c = cur.clip;
			visible = !(g.xMin >= c.xMax || g.xMax <= c.xMin || g.yMin >= c.yMax || g.yMax <= c.yMin);
			return Rect.MinMaxRect(Mathf.Max(g.xMin, c.xMin), Mathf.Max(g.yMin, c.yMin), Mathf.Max(Mathf.Min(g.xMax, c.xMax), Mathf.Max(g.xMin, c.xMin)), Mathf.Max(Mathf.Min(g.yMax, c.yMax), Mathf.Max(g.yMin, c.yMin)));
		}
		/// <summary>
		/// Only the scale and translation entries of the matrix are applied, so rotation and shear
		/// are ignored, unlike in Unity.
		/// </summary>
		static Rect ToScreen(Rect v) { var m = matrix; return new Rect(m.m00 * v.x + m.m03, m.m11 * v.y + m.m13, m.m00 * v.width, m.m11 * v.height); }
		internal static void Record(string kind, Rect screen, string texture, string text, int fontSize, Color col, TextAnchor anchor) =>
			Engine.Drawn.Add(new GUIDraw { Kind = kind, Rect = screen, Texture = texture, Text = text, FontSize = fontSize, Color = col, Anchor = anchor, Enabled = enabled });
		static void Draw(string kind, Rect r, string texture, string text, GUIStyle st, TextAnchor anchor) {
			var v = Clip(r, out bool vis);
			if (!vis) return;
			var col = kind == "texture" || st == null ? color : st.normal.textColor * color;
			Record(kind, ToScreen(v), texture, text, st?.fontSize ?? 0, col, st?.alignment ?? anchor);
		}

		public static void DrawTexture(Rect r, Texture image) => Draw("texture", r, image?.name, null, null, TextAnchor.MiddleCenter);
		/// <summary>
		/// The scale mode, blending and aspect arguments are ignored, so every texture is recorded
		/// over the whole rectangle.
		/// </summary>
		public static void DrawTexture(Rect r, Texture image, ScaleMode mode, bool alphaBlend = true, float aspect = 0) => DrawTexture(r, image);
		public static void Label(Rect r, string text) => Draw("label", r, null, text, null, TextAnchor.UpperLeft);
		public static void Label(Rect r, string text, GUIStyle style) => Draw("label", r, style?.normal.background?.name, text, style, TextAnchor.UpperLeft);

		public static bool Button(Rect r, string text) => DoButton(r, text, null, null);
		public static bool Button(Rect r, string text, GUIStyle style) => DoButton(r, text, null, style);
		public static bool Button(Rect r, Texture image) => DoButton(r, "", image, null);
		public static bool Button(Rect r, Texture image, GUIStyle style) => DoButton(r, "", image, style);
		static bool DoButton(Rect r, string text, Texture image, GUIStyle st) {
			var v = Clip(r, out bool vis);
			if (!vis) return false;
			var s = ToScreen(v);
			bool pressIn = Input.pressed && s.Contains(Input.pressPoint);
			bool hit = enabled && !used && Input.mouseUp && pressIn && s.Contains(Input.GuiMouse);
			if (hit) used = true;
			var bg = st?.normal.background;
			if (Input.mouseHeld && pressIn && st?.active.background != null) bg = st.active.background;
			Record("button", s, image != null ? image.name : bg?.name, text, st?.fontSize ?? 0, st == null ? color : st.normal.textColor * color, st?.alignment ?? TextAnchor.MiddleCenter);
			return hit;
		}

		static void Push(Rect r, Vector2 scroll) {
			stack.Push(cur);
			var clip = Clip(r, out bool vis);
			if (!vis) clip = new Rect(clip.x, clip.y, 0, 0);
			cur = new Group { origin = cur.origin + r.position - scroll, clip = clip };
		}
		public static void BeginGroup(Rect r) => Push(r, Vector2.zero);
		public static void BeginGroup(Rect r, string text) => BeginGroup(r, text, null);
		public static void BeginGroup(Rect r, GUIStyle style) => BeginGroup(r, "", style);
		public static void BeginGroup(Rect r, string text, GUIStyle style) {
			if (style?.normal.background != null || !string.IsNullOrEmpty(text)) Draw("label", r, style?.normal.background?.name, text, style, TextAnchor.UpperLeft);
			Push(r, Vector2.zero);
		}
		public static void EndGroup() { if (stack.Count > 0) cur = stack.Pop(); else Debug.LogError("GUI Error: You are popping more GUIClips than you are pushing."); }

		public static Vector2 BeginScrollView(Rect position, Vector2 scroll, Rect view) => BeginScrollView(position, scroll, view, false, false);
		/// <summary>
		/// No scrollbars are drawn and both show flags are ignored, while Unity draws scrollbars
		/// when the view is larger than the position.
		/// </summary>
		public static Vector2 BeginScrollView(Rect position, Vector2 scroll, Rect view, bool alwaysShowHorizontal, bool alwaysShowVertical) {
			scroll.x = Mathf.Clamp(scroll.x, 0, Mathf.Max(0, view.width - position.width));
			scroll.y = Mathf.Clamp(scroll.y, 0, Mathf.Max(0, view.height - position.height));
			Push(position, scroll + view.position);
			return scroll;
		}
		public static void EndScrollView() => EndGroup();

		public static Rect Window(int id, Rect r, WindowFunction func, string title) => Window(id, r, func, title, null);
		/// <summary>
		/// The title is never drawn and the returned rectangle is always the one passed in, so
		/// windows cannot be dragged as they can in Unity.
		/// </summary>
		public static Rect Window(int id, Rect r, WindowFunction func, string title, GUIStyle style) {
			if (style?.normal.background != null) Draw("texture", r, style.normal.background.name, null, null, TextAnchor.UpperLeft);
			int depthBefore = stack.Count;
			Push(r, Vector2.zero);
			try { func(id); }
			finally { while (stack.Count > depthBefore) cur = stack.Pop(); }
			return r;
		}
	}
}
