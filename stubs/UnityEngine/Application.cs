// Stand-in for Unity's Application, Debug, Resources and QualitySettings: levels, the log on standard error, registered assets and quality levels.
using System;

namespace UnityEngine {
	public static class Application {
		public static string loadedLevelName { get; internal set; } = "";
		public static bool isEditor => false;
		public static void LoadLevel(string name) => Engine.RequestLoad(name);
		public static void Quit() => Engine.QuitRequested = true;
	}

	public static class Debug {
		static void Write(string prefix, object message) => Console.Error.WriteLine(prefix + (message?.ToString() ?? "Null").Replace("\r", "").Replace("\n", " | "));
		public static void Log(object message) => Write("", message);
		public static void Log(object message, Object context) => Write("", message);
		public static void LogWarning(object message) => Write("Warning: ", message);
		public static void LogWarning(object message, Object context) => Write("Warning: ", message);
		public static void LogError(object message) => Write("Error: ", message);
		public static void LogError(object message, Object context) => Write("Error: ", message);
		public static void LogException(Exception e) => Engine.LogException(e);
	}

	public static class Resources {
		internal static readonly System.Collections.Generic.Dictionary<string, Texture2D> placeholders = new System.Collections.Generic.Dictionary<string, Texture2D>();
		/// <summary>
		/// A missing path gives a cached 1x1 placeholder texture named after the path's last
		/// segment, where Unity returns null.
		/// </summary>
		public static Object Load(string path) => Engine.Resource(path) ?? Placeholder(path);
		public static Object Load(string path, Type type) {
			var o = Engine.Resource(path);
			if (o != null && type.IsInstanceOfType(o)) return o;
			return o == null && typeof(Texture).IsAssignableFrom(type) ? Placeholder(path) : null;
		}
		public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;
		/// <summary>
		/// Nothing is unloaded here; the call is only counted, where Unity frees unreferenced
		/// assets.
		/// </summary>
		public static void UnloadUnusedAssets() => Engine.UnloadCount++;
		static Texture2D Placeholder(string path) {
			if (!placeholders.TryGetValue(path, out var t))
				placeholders[path] = t = new Texture2D(1, 1) { name = path.Substring(path.LastIndexOf('/') + 1) };
			return t;
		}
	}

	public static class QualitySettings {
		internal const int DefaultLevel = 3;
		static int level = DefaultLevel;
		public static string[] names => new[] { "Fastest", "Fast", "Simple", "Good", "Beautiful", "Fantastic" };
		public static int GetQualityLevel() => level;
		public static void SetQualityLevel(int index) => SetQualityLevel(index, true);
		public static void SetQualityLevel(int index, bool applyExpensiveChanges) => level = Mathf.Clamp(index, 0, names.Length - 1);
	}
}
