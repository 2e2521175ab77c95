// Stand-in for Unity's player internals: object registry, message dispatch, Awake/Start, destroying, levels and Instantiate.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine {
	public static partial class Engine {
		internal struct Msg { public MethodInfo info; public Type param; }
		internal class Invoker { public MonoBehaviour owner; public string method; public double due; public float rate; }

		internal static readonly object NoArg = new object();
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Behaviour> behaviours = new List<Behaviour>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<Invoker> invokes = new List<Invoker>();
		static readonly List<Object> destroyQueue = new List<Object>();
		static readonly List<(Object obj, double at)> timedDestroys = new List<(Object, double)>();
		static readonly Dictionary<(Type, string), Msg> methods = new Dictionary<(Type, string), Msg>();
		static readonly Dictionary<string, Action> levels = new Dictionary<string, Action>();
		static List<Behaviour> built;
		static int defer;
		static bool inFrame;
		static string pendingLevel;
		internal static double now;

		internal static bool Live(Component c) => !(c is null) && !c.dead && c.go != null && !c.go.dead && !c.go.InPrefab;
		internal static bool Runs(Behaviour b) => Live(b) && b._enabled && b.go.activeInHierarchy;
		internal static IEnumerable<GameObject> Scene() => objects.Where(g => !g.dead && !g.InPrefab && g.activeInHierarchy).ToList();
		internal static IEnumerable<Object> FindLive(Type t) {
			if (t == typeof(GameObject) || t == typeof(Object)) return Scene();
			return Scene().SelectMany(g => g.components).Where(c => !c.dead && t.IsInstanceOfType(c)).ToList();
		}

		internal static Msg Method(Type type, string name) {
			if (methods.TryGetValue((type, name), out var m)) return m;
			for (var t = type; t != null && m.info == null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (var mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					var ps = mi.GetParameters();
					if (mi.Name != name || ps.Length > 1 || mi.IsGenericMethodDefinition) continue;
					m = new Msg { info = mi, param = ps.Length == 1 ? ps[0].ParameterType : null };
					break;
				}
			return methods[(type, name)] = m;
		}
		internal static bool Call(MonoBehaviour b, string name, object arg = null) {
			var m = Method(b.GetType(), name);
			if (m.info == null) return false;
			Invoke(b, m, arg ?? NoArg, true);
			return true;
		}
		internal static object Invoke(MonoBehaviour b, Msg m, object arg, bool runCoroutine) {
			try {
				var r = m.info.Invoke(b, m.param == null ? null : new[] { Convert(arg, m.param) });
				if (runCoroutine && r is IEnumerator e) StartCoroutine(b, e, m.info.Name);
				return r;
			}
			catch (TargetInvocationException e) { LogException(e.InnerException ?? e); }
			catch (Exception e) { LogException(e); }
			return null;
		}
		static object Convert(object arg, Type t) {
			if (arg == NoArg || arg == null) return t.IsValueType ? Activator.CreateInstance(t) : null;
			if (t.IsInstanceOfType(arg)) return arg;
			if (t.IsEnum) return arg is string s ? Enum.Parse(t, s, true) : Enum.ToObject(t, arg);
			return System.Convert.ChangeType(arg, t, System.Globalization.CultureInfo.InvariantCulture);
		}
		internal static void SendTo(GameObject go, string method, object arg) {
			if (Object.IsNull(go) || go.InPrefab || !go.activeInHierarchy) return;
			foreach (var c in go.components.ToArray())
				if (c is MonoBehaviour b && !b.dead) { var m = Method(b.GetType(), method); if (m.info != null) Invoke(b, m, arg, true); }
		}
		internal static void LogException(Exception e) {
			var where = (e.StackTrace ?? "").Split('\n').Select(l => l.Trim()).Where(l => l.Length > 0 && !l.Contains("System.Reflection") && !l.Contains("InvokeStub_")).Take(3);
			Debug.LogError(e.GetType().Name + ": " + e.Message + " | " + string.Join(" <- ", where));
		}

		internal static void Register(Behaviour b) {
			behaviours.Add(b);
			if (built != null) built.Add(b); else Awaken(b);
		}
		static void Awaken(Behaviour b) {
			if (b.awoken || !Live(b) || !b.go.activeInHierarchy) return;
			b.awoken = true;
			if (!(b is MonoBehaviour m)) { if (b._enabled) b.EngineEnable(); return; }
			defer++;
			try {
				Call(m, "Awake");
				if (m._enabled && Live(m) && m.go.activeInHierarchy) Call(m, "OnEnable");
			}
			finally { defer--; }
			if (defer == 0 && !inFrame) FlushDestroys();
		}
		internal static void Enable(Behaviour b) {
			if (!b.awoken) { if (built == null) Awaken(b); }
			else if (b._enabled && b is MonoBehaviour m) Call(m, "OnEnable");
			else if (b._enabled) b.EngineEnable();
		}
		internal static void Disable(Behaviour b) {
			if (!(b is MonoBehaviour m) || !b.awoken) return;
			StopCoroutines(m, null, null);
			if (b._enabled) Call(m, "OnDisable");
		}

		internal static Coroutine StartCoroutine(MonoBehaviour b, IEnumerator routine, string method) {
			if (routine == null) return null;
			if (!Live(b) || !b.go.activeInHierarchy) { Debug.LogError("Coroutine couldn't be started because the game object '" + b.name + "' is inactive!"); return null; }
			var c = new Coroutine { owner = b, routine = routine, method = method };
			coroutines.Add(c);
			c.Step();
			return c;
		}
		internal static void StopCoroutines(MonoBehaviour b, string method, IEnumerator routine) {
			foreach (var c in coroutines)
				if (c.owner == (object)b && (method == null || c.method == method) && (routine == null || c.routine == routine)) c.done = true;
		}
		internal static void AddInvoke(MonoBehaviour b, string method, float time, float rate) =>
			invokes.Add(new Invoker { owner = b, method = method, due = now + time, rate = rate });

		internal static void Destroy(Object o, float t) {
			if (Object.IsNull(o)) return;
			if (t > 0) timedDestroys.Add((o, now + t));
			else if (inFrame || defer > 0) destroyQueue.Add(o);
			else DestroyNow(o);
		}
		internal static void DestroyNow(Object o) {
			if (Object.IsNull(o)) return;
			if (o is GameObject g) {
				foreach (var ch in g.transform.children.ToArray()) DestroyNow(ch.go);
				g.transform.Detach();
				g.dead = true;
				// Components are only marked dead and dropped; unlike Unity, no OnDisable or
				// OnDestroy message is sent.
				foreach (var c in g.components) { c.dead = true; if (c is Behaviour b) RemoveRef(behaviours, b); }
				RemoveRef(objects, g);
			}
			else if (o is Transform t) DestroyNow(t.go);
			else if (o is Component c) { c.dead = true; RemoveRef(c.go.components, c); if (c is Behaviour b) RemoveRef(behaviours, b); }
			else o.dead = true;
		}
		internal static void RemoveRef<T>(List<T> list, T item) where T : class { int i = list.FindIndex(x => ReferenceEquals(x, item)); if (i >= 0) list.RemoveAt(i); }
		static void FlushDestroys() {
			while (destroyQueue.Count > 0) {
				var list = destroyQueue.ToArray();
				destroyQueue.Clear();
				foreach (var o in list) DestroyNow(o);
			}
		}

		static void DoLoad(string name) {
			foreach (var g in objects.ToArray())
				if (!g.dead && !g.prefab && !g.keep && g.transform.parent == null) DestroyNow(g);
			Application.loadedLevelName = name;
			if (!levels.TryGetValue(name, out var build)) { Debug.LogError("Level '" + name + "' couldn't be loaded because it is not registered."); return; }
			var levelBehaviours = built = new List<Behaviour>();
			defer++;
			try { build(); }
			catch (Exception e) { LogException(e); }
			finally { built = null; }
			try { foreach (var b in levelBehaviours) Awaken(b); }
			finally { defer--; }
			FlushDestroys();
			if (pendingLevel != null) { var next = pendingLevel; pendingLevel = null; DoLoad(next); }
		}
		internal static void RequestLoad(string name) {
			if (inFrame || defer > 0) pendingLevel = name; else DoLoad(name);
		}

		internal static Object Clone(Object orig, Vector3? pos, Quaternion? rot) {
			if (Object.IsNull(orig)) throw new ArgumentException("The Object you want to instantiate is null.");
			var src = orig as GameObject ?? (orig as Component)?.go;
			if (src == null) { var a = orig.CopyAsset(); a._name = orig.name + "(Clone)"; return a; }
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			var pairs = new List<(Component, Component)>();
			var root = CopyTree(src, null, map, pairs);
			root._name = src.name + "(Clone)";
			root.transform.localPosition = pos ?? src.transform.position;
			root.transform.localRotation = rot ?? src.transform.rotation;
			foreach (var (s, d) in pairs) CopyFields(s, d, map);
			foreach (var (s, d) in pairs) d.Cloned();
			foreach (var (s, d) in pairs) if (d is Behaviour b) Register(b);
			return (Object)map[orig];
		}
		static GameObject CopyTree(GameObject src, Transform parent, Dictionary<object, object> map, List<(Component, Component)> pairs) {
			var g = new GameObject(src.name) { tag = src.tag, layer = src.layer, active = src.active };
			Transform st = src.transform, t = g.transform;
			map[src] = g; map[st] = t;
			if (parent != null) t.SetParent(parent, false);
			t.localPosition = st.localPosition; t.localRotation = st.localRotation; t.localScale = st.localScale;
			foreach (var c in src.components) {
				if (c is Transform || c.dead) continue;
				// Clones are made without running constructors or field initializers, which Unity
				// runs before copying serialized data.
				var n = (Component)RuntimeHelpers.GetUninitializedObject(c.GetType());
				n.go = g; g.components.Add(n); map[c] = n; pairs.Add((c, n));
			}
			foreach (var ch in st.children.ToArray()) CopyTree(ch.go, t, map, pairs);
			return g;
		}
		/// <summary>
		/// Every instance field is copied, including private and non-serialized ones, whereas
		/// Unity's Instantiate copies only serialized fields; references into the copied tree go to
		/// their clones, and other reference values such as dictionaries stay shared with the
		/// original.
		/// </summary>
		static void CopyFields(Component src, Component dst, Dictionary<object, object> map) {
			for (var t = src.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					f.SetValue(dst, Remap(f.GetValue(src), map));
			if (src is Behaviour b) ((Behaviour)dst)._enabled = b._enabled;
			if (src is MonoBehaviour m) ((MonoBehaviour)dst).useGUILayout = m.useGUILayout;
		}
		static object Remap(object v, Dictionary<object, object> map) {
			switch (v) {
				case Object o: return map.TryGetValue(o, out var m) ? m : o;
				case Delegate d: return d.Target != null && map.TryGetValue(d.Target, out var tg) ? Delegate.CreateDelegate(d.GetType(), tg, d.Method) : d;
				case Array a when a.Rank == 1:
					var c = (Array)a.Clone();
					if (!a.GetType().GetElementType().IsValueType) for (int i = 0; i < a.Length; i++) c.SetValue(Remap(a.GetValue(i), map), i);
					return c;
				case IList l when v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>):
					var n = (IList)Activator.CreateInstance(v.GetType());
					foreach (var e in l) n.Add(e is Object ? Remap(e, map) : e);
					return n;
			}
			return v;
		}
	}
}
