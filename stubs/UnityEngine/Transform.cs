// Stand-in for Unity's Transform: local pose, parenting and world-space conversions.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	public enum Space { World, Self }

	public sealed class Transform : Component, IEnumerable {
		Vector3 lpos, lscale = Vector3.one;
		Quaternion lrot = Quaternion.identity;
		Transform _parent;
		internal readonly List<Transform> children = new List<Transform>();
		internal Transform() { }

		public Vector3 localPosition { get => lpos; set => lpos = value; }
		public Quaternion localRotation { get => lrot; set => lrot = value; }
		public Vector3 localScale { get => lscale; set => lscale = value; }
		public Vector3 localEulerAngles { get => lrot.eulerAngles; set => lrot = Quaternion.Euler(value); }
		public Vector3 position {
			get => _parent == null ? lpos : _parent.TransformPoint(lpos);
			set => lpos = _parent == null ? value : _parent.InverseTransformPoint(value);
		}
		public Quaternion rotation {
			get => _parent == null ? lrot : _parent.rotation * lrot;
			set => lrot = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * value;
		}
		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
		public Vector3 lossyScale => _parent == null ? lscale : Vector3.Scale(_parent.lossyScale, lscale);
		public Vector3 forward { get => rotation * Vector3.forward; set => rotation = Quaternion.LookRotation(value); }
		public Vector3 right => rotation * Vector3.right;
		public Vector3 up => rotation * Vector3.up;

		public Transform parent { get => _parent; set => SetParent(value, true); }
		public Transform root => _parent == null ? this : _parent.root;
		public void SetParent(Transform p) => SetParent(p, true);
		public void SetParent(Transform p, bool worldPositionStays) {
			if (p == this) return;
			Vector3 wp = position, ws = lossyScale;
			Quaternion wr = rotation;
			if (_parent != null) Engine.RemoveRef(_parent.children, this);
			_parent = p;
			p?.children.Add(this);
			if (!worldPositionStays) return;
			position = wp; rotation = wr;
			if (p != null) { var ps = p.lossyScale; lscale = new Vector3(Div(ws.x, ps.x), Div(ws.y, ps.y), Div(ws.z, ps.z)); }
			else lscale = ws;
		}
		internal void Detach() { if (_parent != null) Engine.RemoveRef(_parent.children, this); _parent = null; }
		static float Div(float a, float b) => b == 0 ? a : a / b;

		public int childCount => children.Count;
		/// <summary>
		/// An index out of range throws the list's ArgumentOutOfRangeException, whereas Unity
		/// throws a UnityException saying the child is out of bounds.
		/// </summary>
		public Transform GetChild(int i) => children[i];
		public IEnumerator GetEnumerator() => new List<Transform>(children).GetEnumerator();
		public Transform Find(string path) {
			Transform t = this;
			foreach (var part in path.Split('/')) {
				Transform hit = null;
				foreach (var c in t.children) if (c.go.name == part && !c.dead) { hit = c; break; }
				if (hit == null) return null;
				t = hit;
			}
			return t;
		}
		internal IEnumerable<Transform> Walk() {
			yield return this;
			foreach (var c in children.ToArray())
				foreach (var d in c.Walk()) yield return d;
		}

		public Vector3 TransformPoint(Vector3 p) {
			var v = lpos + lrot * Vector3.Scale(lscale, p);
			return _parent == null ? v : _parent.TransformPoint(v);
		}
		public Vector3 InverseTransformPoint(Vector3 p) {
			var v = Quaternion.Inverse(lrot) * ((_parent == null ? p : _parent.InverseTransformPoint(p)) - lpos);
			return new Vector3(Div(v.x, lscale.x), Div(v.y, lscale.y), Div(v.z, lscale.z));
		}
		public Vector3 TransformDirection(Vector3 d) => rotation * d;
		public Vector3 InverseTransformDirection(Vector3 d) => Quaternion.Inverse(rotation) * d;

		public void LookAt(Transform target) => LookAt(target.position, Vector3.up);
		public void LookAt(Transform target, Vector3 worldUp) => LookAt(target.position, worldUp);
		public void LookAt(Vector3 point) => LookAt(point, Vector3.up);
		public void LookAt(Vector3 point, Vector3 worldUp) { var d = point - position; if (d != Vector3.zero) rotation = Quaternion.LookRotation(d, worldUp); }
		public void Rotate(Vector3 euler) => Rotate(euler, Space.Self);
		public void Rotate(Vector3 euler, Space space) {
			var q = Quaternion.Euler(euler);
			if (space == Space.Self) lrot = lrot * q; else rotation = q * rotation;
		}
		public void Rotate(float x, float y, float z) => Rotate(new Vector3(x, y, z), Space.Self);
		public void Rotate(Vector3 axis, float angle) => Rotate(axis, angle, Space.Self);
		public void Rotate(Vector3 axis, float angle, Space space) {
			var q = Quaternion.AngleAxis(angle, axis);
			if (space == Space.Self) lrot = lrot * q; else rotation = q * rotation;
		}
		public void Translate(Vector3 v) => Translate(v, Space.Self);
		public void Translate(Vector3 v, Space space) => position += space == Space.Self ? TransformDirection(v) : v;
		public void Translate(float x, float y, float z) => Translate(new Vector3(x, y, z), Space.Self);
	}
}
