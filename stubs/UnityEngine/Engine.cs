// Stand-in for Unity's player loop: the driver that the start program and the tests use to load levels, run frames and give input.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class GUIDraw {
		public string Kind, Texture, Text;
		public Rect Rect;
		public int FontSize;
		public Color Color;
		public TextAnchor Anchor;
		public bool Enabled;
		public override string ToString() =>
			$"{Kind} {Rect.x:0.#},{Rect.y:0.#} {Rect.width:0.#}x{Rect.height:0.#}" + (Texture != null ? " tex=" + Texture : "") +
			(string.IsNullOrEmpty(Text) ? "" : " \"" + Text + "\"") + (Enabled ? "" : " disabled");
	}

	public static partial class Engine {
		static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();
		static float fixedAcc;
		public static bool QuitRequested { get; set; }
		public static List<GUIDraw> Drawn { get; internal set; } = new List<GUIDraw>();
		public static int UnloadCount { get; internal set; }
		public static int QualityLevel { get => QualitySettings.GetQualityLevel(); set => QualitySettings.SetQualityLevel(value); }

		public static void Reset(int width = 960, int height = 640) {
			foreach (var g in objects.ToArray()) DestroyNow(g);
			objects.Clear(); behaviours.Clear(); coroutines.Clear(); invokes.Clear();
			destroyQueue.Clear(); timedDestroys.Clear(); levels.Clear(); resources.Clear(); Resources.placeholders.Clear();
			built = null; defer = 0; inFrame = false; pendingLevel = null; fixedAcc = 0; now = 0;
			Drawn = new List<GUIDraw>(); GUI.Reset(); Input.Clear(); Physics.Reset();
			Time.time = 0; Time.deltaTime = 0; Time.timeScale = 1; Time.fixedDeltaTime = 0.02f; Time.frameCount = 0; Time.realtimeSinceStartup = 0;
			QuitRequested = false; UnloadCount = 0; QualitySettings.SetQualityLevel(QualitySettings.DefaultLevel);
			Random.seed = Environment.TickCount;
			Screen.width = width; Screen.height = height;
			Application.loadedLevelName = "";
			PlayerPrefs.Load();
		}

		public static void RegisterLevel(string name, Action build) => levels[name] = build;
		public static void RegisterResource(string path, Object asset) => resources[path] = asset;
		internal static Object Resource(string path) => resources.TryGetValue(path, out var o) ? o : null;
		public static GameObject MakePrefab(GameObject go) {
			go.prefab = true;
			return go;
		}
		public static void LoadLevel(string name) => RequestLoad(name);

		public static void Frame() {
			inFrame = true;
			try {
				// Every frame is a fixed 20 ms scaled by timeScale, and realtimeSinceStartup also
				// grows by 20 ms, where Unity measures the real frame time.
				float dt = 0.02f * Time.timeScale;
				Time.deltaTime = dt; now += dt; Time.time = (float)now; Time.frameCount++; Time.realtimeSinceStartup += 0.02f;
				var list = behaviours.ToArray();
				foreach (var b in list)
					if (!b.started && b.awoken && Runs(b)) {
						b.started = true;
						if (b is MonoBehaviour m) Call(m, "Start");
					}
				if (Time.timeScale > 0) {
					fixedAcc += dt;
					while (fixedAcc >= Time.fixedDeltaTime - 1e-5f) {
						fixedAcc -= Time.fixedDeltaTime;
						Pass(list, "FixedUpdate");
						Physics.Step(Time.fixedDeltaTime);
					}
				}
				Pass(list, "Update");
				foreach (var c in coroutines.ToArray()) {
					if (c.done) continue;
					if (!Live(c.owner) || !c.owner.go.activeInHierarchy) c.done = true;
					else if (c.Ready()) c.Step();
				}
				coroutines.RemoveAll(c => c.done);
				foreach (var i in invokes.ToArray()) {
					if (!invokes.Contains(i)) continue;
					if (!Live(i.owner)) { invokes.Remove(i); continue; }
					if (now < i.due - 1e-6) continue;
					if (i.rate > 0) i.due += i.rate; else invokes.Remove(i);
					if (i.owner.go.activeInHierarchy) Call(i.owner, i.method);
				}
				foreach (var d in timedDestroys.ToArray()) if (now >= d.at - 1e-6) { timedDestroys.Remove(d); destroyQueue.Add(d.obj); }
				if (dt > 0)
					foreach (var b in list)
						if (Runs(b)) { (b as Animation)?.Advance(dt); (b as AudioSource)?.Advance(dt); }
				Pass(list, "LateUpdate");
				// OnGUI runs once per frame here, where Unity calls it once for each GUI event, at
				// least for layout and repaint.
				GuiPass();
				FlushDestroys();
			}
			finally { inFrame = false; Input.EndFrame(); }
			if (pendingLevel != null) { var l = pendingLevel; pendingLevel = null; DoLoad(l); }
		}
		static void Pass(Behaviour[] list, string msg) {
			foreach (var b in list) if (b.started && b is MonoBehaviour m && Runs(m)) Call(m, msg);
		}
		static void GuiPass() {
			Drawn = new List<GUIDraw>();
			GUI.used = false;
			foreach (var b in behaviours.ToArray()) {
				if (!b.started || !Runs(b)) continue;
				if (b is GUIText t) { GUI.Record("label", t.ScreenRect(), null, t.text, t.fontSize, t.color, t.anchor); continue; }
				if (!(b is MonoBehaviour m)) continue;
				var mi = Method(m.GetType(), "OnGUI");
				if (mi.info == null) continue;
				GUI.BeginBehaviour();
				Invoke(m, mi, NoArg, false);
			}
		}

		public static void Wait(float seconds) {
			int n = (int)Math.Ceiling(seconds / 0.02f - 1e-4);
			for (int i = 0; i < n; i++) Frame();
		}
		public static void Tap(float x, float y) {
			Input.Set(TouchPhase.Began, x, y, Vector2.zero); Frame();
			Input.Set(TouchPhase.Ended, x, y, Vector2.zero); Frame();
		}
		public static void Drag(float x1, float y1, float x2, float y2, int steps = 5) {
			Input.Set(TouchPhase.Began, x1, y1, Vector2.zero); Frame();
			float px = x1, py = y1;
			for (int i = 1; i <= steps; i++) {
				float x = x1 + (x2 - x1) * i / steps, y = y1 + (y2 - y1) * i / steps;
				Input.Set(TouchPhase.Moved, x, y, new Vector2(x - px, py - y)); Frame();
				px = x; py = y;
			}
			Input.Set(TouchPhase.Ended, x2, y2, Vector2.zero); Frame();
		}
		public static void Key(KeyCode key) {
			Input.down.Add(key); Input.upNext.Add(key);
			Frame();
		}
		public static bool Send(string objectName, string method, string arg) {
			var go = GameObject.Find(objectName);
			if (go == null) return false;
			SendTo(go, method, arg == null ? NoArg : arg);
			return true;
		}
		public static void Focus(bool focused) {
			foreach (var b in behaviours.ToArray())
				if (b is MonoBehaviour m && Live(m) && m.go.activeInHierarchy) Call(m, "OnApplicationFocus", focused);
		}

		public static IEnumerable<AudioSource> PlayingSounds() => behaviours.OfType<AudioSource>().Where(a => Live(a) && a.isPlaying).ToList();
		public static IEnumerable<Camera> EnabledCameras() => Camera.allCameras;
		public static IEnumerable<Renderer> VisibleRenderers() =>
			Scene().SelectMany(g => g.components).OfType<Renderer>().Where(r => r.enabled && r.sharedMaterial != null && r.sharedMaterial.mainTexture != null).ToList();
	}
}
