// Stand-in for Unity's GameObject: a named, tagged, activatable holder of components in the scene.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public sealed class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		internal bool keep, prefab, active = true;
		internal bool InPrefab => prefab || (_transform.parent != null && _transform.parent.go.InPrefab);
		readonly Transform _transform;
		public string tag = "Untagged";
		public int layer;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name, params Type[] types) {
			_name = name;
			_transform = new Transform { go = this };
			components.Add(_transform);
			Engine.objects.Add(this);
			foreach (var t in types) AddComponent(t);
		}

		public Transform transform => _transform;
		public GameObject gameObject => this;
		public bool activeSelf => active;
		public bool activeInHierarchy => active && (_transform.parent == null || _transform.parent.go.activeInHierarchy);
		public void SetActive(bool value) {
			if (active == value) return;
			var before = Behaviours().Where(b => b.go.activeInHierarchy).ToList();
			active = value;
			if (value) { foreach (var b in Behaviours()) if (b.go.activeInHierarchy && !before.Contains(b)) Engine.Enable(b); }
			else foreach (var b in before) Engine.Disable(b);
		}
		List<Behaviour> Behaviours() {
			var list = new List<Behaviour>();
			foreach (var t in _transform.Walk()) list.AddRange(t.go.components.OfType<Behaviour>());
			return list;
		}
		public bool CompareTag(string t) => tag == t;

		public Component GetComponent(Type t) => components.FirstOrDefault(c => t.IsInstanceOfType(c) && !c.dead);
		public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
		public T[] GetComponents<T>() => components.Where(c => c is T && !c.dead).Cast<T>().ToArray();
		public Component GetComponentInChildren(Type t) {
			foreach (var tr in _transform.Walk()) {
				if (!tr.go.activeInHierarchy) continue;
				var c = tr.go.GetComponent(t);
				if (c != null) return c;
			}
			return null;
		}
		public T GetComponentInChildren<T>() => (T)(object)GetComponentInChildren(typeof(T));
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) =>
			_transform.Walk().Where(tr => includeInactive || tr.go.activeInHierarchy).SelectMany(tr => tr.go.GetComponents<T>()).ToArray();

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public Component AddComponent(Type t) {
			foreach (RequireComponent rc in t.GetCustomAttributes(typeof(RequireComponent), true))
				foreach (var req in rc.Types) if (GetComponent(req) == null) AddComponent(req);
			if (t == typeof(Transform)) return _transform;
			var c = (Component)Activator.CreateInstance(t, true);
			c.go = this;
			components.Add(c);
			if (c is Behaviour b) Engine.Register(b);
			return c;
		}

		public void SendMessage(string method) => Engine.SendTo(this, method, Engine.NoArg);
		public void SendMessage(string method, object value) => Engine.SendTo(this, method, value);

		public static GameObject Find(string path) {
			bool rootOnly = path.StartsWith("/");
			var parts = path.Trim('/').Split('/');
			foreach (var g in Engine.Scene()) {
				if (g.name != parts[0] || (rootOnly && g._transform.parent != null)) continue;
				var t = parts.Length == 1 ? g._transform : g._transform.Find(string.Join("/", parts.Skip(1)));
				if (t != null && t.go.activeInHierarchy) return t.go;
			}
			return null;
		}
		/// <summary>
		/// These tag lookups accept any string, while Unity throws an exception for a tag that is
		/// not defined in its tag manager.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.Scene().Where(g => g.tag == tag).ToArray();
		public static GameObject FindGameObjectWithTag(string tag) => Engine.Scene().FirstOrDefault(g => g.tag == tag);
		public static GameObject FindWithTag(string tag) => FindGameObjectWithTag(tag);

		public Renderer renderer => GetComponent<Renderer>();
		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public Animation animation => GetComponent<Animation>();
		public Camera camera => GetComponent<Camera>();
		public Collider collider => GetComponent<Collider>();
		public GUIText guiText => GetComponent<GUIText>();
		public AudioSource audio => GetComponent<AudioSource>();
	}
}
