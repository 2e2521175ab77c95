// Stand-in for Unity's Component, Behaviour and MonoBehaviour: parts of a GameObject, with coroutines and timed calls.
using System;
using System.Collections;

namespace UnityEngine {
	public class Component : Object {
		internal GameObject go;
		public GameObject gameObject => go;
		public Transform transform => go?.transform;
		/// <summary>
		/// With no GameObject attached, this stub keeps the name on the component itself; in Unity,
		/// a component's name is always its GameObject's name.
		/// </summary>
		public override string name { get => go != null ? go.name : _name; set { if (go != null) go.name = value; else _name = value; } }
		public string tag { get => go.tag; set => go.tag = value; }
		public bool CompareTag(string t) => go.tag == t;
		internal virtual void Cloned() { }

		public Component GetComponent(Type t) => go.GetComponent(t);
		public T GetComponent<T>() => go.GetComponent<T>();
		public T[] GetComponents<T>() => go.GetComponents<T>();
		public T GetComponentInChildren<T>() => go.GetComponentInChildren<T>();
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) => go.GetComponentsInChildren<T>(includeInactive);

		public void SendMessage(string method) => Engine.SendTo(go, method, Engine.NoArg);
		public void SendMessage(string method, object value) => Engine.SendTo(go, method, value);

		public Renderer renderer => go.renderer;
		public Rigidbody rigidbody => go.rigidbody;
		public Animation animation => go.animation;
		public Camera camera => go.camera;
		public Collider collider => go.collider;
		public GUIText guiText => go.guiText;
		public AudioSource audio => go.audio;
	}

	public class Behaviour : Component {
		internal bool _enabled = true, awoken, started;
		public bool enabled {
			get => _enabled;
			set {
				if (_enabled == value) return;
				_enabled = value;
				if (!awoken || dead || !go.activeInHierarchy || !(this is MonoBehaviour m)) return;
				if (value) Engine.Call(m, "OnEnable"); else Engine.Call(m, "OnDisable");
			}
		}
		internal virtual void EngineEnable() { }
	}

	public class MonoBehaviour : Behaviour {
		public bool useGUILayout = true;
		public static void print(object message) => Debug.Log(message);

		public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine, null);
		public Coroutine StartCoroutine(string method) => StartCoroutine(method, Engine.NoArg);
		public Coroutine StartCoroutine(string method, object value) {
			var mi = Engine.Method(GetType(), method);
			if (mi.info == null) { Debug.LogError("Coroutine '" + method + "' couldn't be started!"); return null; }
			return Engine.StartCoroutine(this, Engine.Invoke(this, mi, value, false) as IEnumerator, method);
		}
		public void StopCoroutine(string method) => Engine.StopCoroutines(this, method, null);
		public void StopCoroutine(IEnumerator routine) => Engine.StopCoroutines(this, null, routine);
		public void StopAllCoroutines() => Engine.StopCoroutines(this, null, null);

		public void Invoke(string method, float time) => Engine.AddInvoke(this, method, time, -1);
		public void InvokeRepeating(string method, float time, float rate) => Engine.AddInvoke(this, method, time, rate);
		public void CancelInvoke() => Engine.invokes.RemoveAll(i => i.owner == (object)this);
		public void CancelInvoke(string method) => Engine.invokes.RemoveAll(i => i.owner == (object)this && i.method == method);
		public bool IsInvoking(string method) => Engine.invokes.Exists(i => i.owner == (object)this && i.method == method);
	}
}
