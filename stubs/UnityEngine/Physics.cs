// Stand-in for Unity's physics: rigidbodies under gravity, simple collider shapes, trigger and collision messages, bounces and raycasts.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public enum ForceMode { Force = 0, Impulse = 1, VelocityChange = 2, Acceleration = 5 }
	public enum CollisionFlags { None = 0, Sides = 1, Above = 2, Below = 4 }

	public struct Ray {
		Vector3 o, d;
		public Ray(Vector3 origin, Vector3 direction) { o = origin; d = direction.normalized; }
		public Vector3 origin { get => o; set => o = value; }
		public Vector3 direction { get => d; set => d = value.normalized; }
		public Vector3 GetPoint(float distance) => o + d * distance;
	}

	public struct RaycastHit {
		public Vector3 point { get; set; }
		public Vector3 normal { get; set; }
		public float distance { get; set; }
		public Collider collider { get; internal set; }
		public Transform transform => collider?.transform;
	}

	public class Collision {
		public Collider collider { get; internal set; }
		public Vector3 relativeVelocity { get; internal set; }
		public Transform transform => collider?.transform;
		public GameObject gameObject => collider?.gameObject;
	}

	public class Rigidbody : Component {
		public Vector3 velocity, angularVelocity;
		public bool useGravity = true;
		bool kinematic;
		public bool isKinematic { get => kinematic; set { kinematic = value; still = 0; if (value) velocity = angularVelocity = Vector3.zero; } }
		public float mass = 1, drag;
		/// <summary>
		/// Unity 4's sleeping: a body slower than sleepVelocity for 0.4 s stops and sleeps until it is given a speed.
		/// Gravity leaves it be, and static colliders moved onto it neither push it nor touch it (triggers still do).
		/// </summary>
		public float sleepVelocity = 0.14f;
		internal float still;
		internal bool sleeping => still >= 0.4f;
		public void AddForce(Vector3 f) => AddForce(f, ForceMode.Force);
		public void AddForce(Vector3 f, ForceMode mode) {
			if (isKinematic) return;
			float dt = Time.fixedDeltaTime, m = mass > 0 ? mass : 1;
			velocity += mode == ForceMode.Acceleration ? f * dt : mode == ForceMode.Force ? f * (dt / m) : mode == ForceMode.Impulse ? f / m : f;
		}
		internal void Integrate(float dt) {
			if (isKinematic) return;
			if (velocity.sqrMagnitude > 0) still = 0;
			if (sleeping) return;
			if (useGravity) velocity += Physics.gravity * dt;
			if (drag > 0) velocity *= Mathf.Max(0, 1 - drag * dt);
			transform.position += velocity * dt;
			if (angularVelocity.sqrMagnitude > 0)
				transform.rotation = Quaternion.AngleAxis(angularVelocity.magnitude * dt * Mathf.Rad2Deg, angularVelocity) * transform.rotation;
		}
	}

	internal struct Shape {
		public int kind;
		public Vector3 c, half, a, b, min, max;
		public Quaternion rot;
		public float r;
	}

	public class Collider : Component {
		public bool enabled = true, isTrigger;
		public Rigidbody attachedRigidbody { get { for (var t = transform; t != null; t = t.parent) { var r = t.GetComponent<Rigidbody>(); if (r != null) return r; } return null; } }
		internal virtual Shape Shape() => Box(Vector3.zero, Vector3.one);
		internal static float MaxAbs(Vector3 v) => Mathf.Max(Mathf.Abs(v.x), Mathf.Max(Mathf.Abs(v.y), Mathf.Abs(v.z)));
		internal Shape Sphere(Vector3 center, float radius) {
			var s = new Shape { kind = 0, c = transform.TransformPoint(center), r = radius * MaxAbs(transform.lossyScale) };
			s.min = s.c - Vector3.one * s.r; s.max = s.c + Vector3.one * s.r;
			return s;
		}
		internal Shape Box(Vector3 center, Vector3 size) {
			var ls = transform.lossyScale;
			var s = new Shape { kind = 1, c = transform.TransformPoint(center), rot = transform.rotation, half = Vector3.Scale(size * 0.5f, new Vector3(Mathf.Abs(ls.x), Mathf.Abs(ls.y), Mathf.Abs(ls.z))) };
			Vector3 ax = s.rot * new Vector3(s.half.x, 0, 0), ay = s.rot * new Vector3(0, s.half.y, 0), az = s.rot * new Vector3(0, 0, s.half.z);
			var e = new Vector3(Mathf.Abs(ax.x) + Mathf.Abs(ay.x) + Mathf.Abs(az.x), Mathf.Abs(ax.y) + Mathf.Abs(ay.y) + Mathf.Abs(az.y), Mathf.Abs(ax.z) + Mathf.Abs(ay.z) + Mathf.Abs(az.z));
			s.min = s.c - e; s.max = s.c + e;
			return s;
		}
		internal Shape Capsule(Vector3 center, float radius, float height) {
			var ls = transform.lossyScale;
			var s = new Shape { kind = 2, c = transform.TransformPoint(center), r = radius * Mathf.Max(Mathf.Abs(ls.x), Mathf.Abs(ls.z)) };
			var axis = transform.up * Mathf.Max(0, height * Mathf.Abs(ls.y) * 0.5f - s.r);
			s.a = s.c - axis; s.b = s.c + axis;
			s.min = Vector3.Min(s.a, s.b) - Vector3.one * s.r; s.max = Vector3.Max(s.a, s.b) + Vector3.one * s.r;
			return s;
		}
	}

	public class BoxCollider : Collider {
		public Vector3 center, size = Vector3.one;
		internal override Shape Shape() => Box(center, size);
	}
	public class SphereCollider : Collider {
		public Vector3 center;
		public float radius = 0.5f;
		internal override Shape Shape() => Sphere(center, radius);
	}
	public class CapsuleCollider : Collider {
		public Vector3 center;
		public float radius = 0.5f, height = 2;
		internal override Shape Shape() => Capsule(center, radius, height);
	}
	public class CharacterController : Collider {
		public Vector3 center;
		public float radius = 0.5f, height = 2;
		/// <summary>
		/// Move only shifts the position: unlike Unity it ignores every collider on the way, never
		/// slides or stops, and always reports CollisionFlags.None.
		/// </summary>
		public CollisionFlags Move(Vector3 motion) { transform.position += motion; return CollisionFlags.None; }
		internal override Shape Shape() => Capsule(center, radius, height);
	}

	public static class Physics {
		public const int DefaultRaycastLayers = -5;
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
		static readonly Dictionary<(int, int), bool> contacts = new Dictionary<(int, int), bool>();
		internal static void Reset() { contacts.Clear(); gravity = new Vector3(0, -9.81f, 0); }

		static List<Collider> Colliders() => Engine.Scene().SelectMany(g => g.components).OfType<Collider>().Where(c => c.enabled && !c.dead).ToList();

		internal static void Step(float dt) {
			var rbs = Engine.Scene().SelectMany(g => g.components).OfType<Rigidbody>().ToList();
			foreach (var rb in rbs) rb.Integrate(dt);
			var cols = Colliders();
			var shapes = cols.Select(c => c.Shape()).ToArray();
			var bodies = cols.Select(c => c.attachedRigidbody).ToArray();
			var touching = new Dictionary<(int, int), bool>();
			var events = new List<Action>();
			for (int i = 0; i < cols.Count; i++)
				for (int j = i + 1; j < cols.Count; j++) {
					Collider a = cols[i], b = cols[j];
					Rigidbody ra = bodies[i], rb = bodies[j];
					if (ra == null && rb == null && !(a is CharacterController) && !(b is CharacterController)) continue;
					if (ra != null && ra == rb) continue;
					bool trigger = a.isTrigger || b.isTrigger;
					bool dynA = ra != null && !ra.isKinematic && !ra.sleeping, dynB = rb != null && !rb.isKinematic && !rb.sleeping;
					if (!trigger && !dynA && !dynB) continue;
					if (!Overlap(shapes[i], shapes[j], out var n, out float depth)) continue;
					int ia = a.GetInstanceID(), ib = b.GetInstanceID();
					var key = ia < ib ? (ia, ib) : (ib, ia);
					touching[key] = trigger;
					bool fresh = !contacts.ContainsKey(key);
					if (trigger) {
						if (fresh) events.Add(() => { Send(a, "OnTriggerEnter", b); Send(b, "OnTriggerEnter", a); });
						continue;
					}
					var va = ra != null ? ra.velocity : Vector3.zero;
					var vb = rb != null ? rb.velocity : Vector3.zero;
					// If both bodies are dynamic, only the first one is pushed out and has its
					// velocity changed, while Unity moves both and weighs the response by mass.
					if (dynA) { Resolve(ra, n, depth); shapes[i] = a.Shape(); }
					else if (dynB) { Resolve(rb, -n, depth); shapes[j] = b.Shape(); }
					// Only Enter messages are sent for collisions, so OnCollisionStay and
					// OnCollisionExit never arrive, and triggers never get OnTriggerStay, unlike
					// Unity.
					if (fresh) events.Add(() => { Send(a, "OnCollisionEnter", new Collision { collider = b, relativeVelocity = va - vb }); Send(b, "OnCollisionEnter", new Collision { collider = a, relativeVelocity = vb - va }); });
				}
			var live = cols.ToDictionary(c => c.GetInstanceID());
			foreach (var kv in contacts)
				if (kv.Value && !touching.ContainsKey(kv.Key) && live.TryGetValue(kv.Key.Item1, out var a) && live.TryGetValue(kv.Key.Item2, out var b))
					events.Add(() => { Send(a, "OnTriggerExit", b); Send(b, "OnTriggerExit", a); });
			contacts.Clear();
			foreach (var kv in touching) contacts[kv.Key] = kv.Value;
			foreach (var rb in rbs) {
				rb.still = rb.velocity.magnitude < rb.sleepVelocity ? rb.still + dt : 0;
				if (rb.sleeping) rb.velocity = Vector3.zero;
			}
			foreach (var e in events) e();
		}
		static void Send(Collider to, string msg, object arg) {
			if (Object.IsNull(to)) return;
			Engine.SendTo(to.gameObject, msg, arg);
			var rb = to.attachedRigidbody;
			if (rb != null && rb.gameObject != to.gameObject) Engine.SendTo(rb.gameObject, msg, arg);
		}
		/// <summary>
		/// Every collider has Unity's default material: bounciness 0 (the speed into the surface is lost) and dynamic
		/// friction 0.6 (up to 0.6 of that speed comes off the speed along it, so a ball on the ground slows by 0.6 g).
		/// </summary>
		const float bounciness = 0f, friction = 0.6f;
		static void Resolve(Rigidbody body, Vector3 n, float depth) {
			body.transform.position += n * Mathf.Max(0, depth);
			float vn = Vector3.Dot(body.velocity, n);
			if (vn >= 0) return;
			var along = body.velocity - n * vn;
			body.velocity = Vector3.MoveTowards(along, Vector3.zero, -vn * friction) - n * (vn * bounciness);
		}

		static Vector3 Closest(Shape s, Vector3 p, out float radius) {
			radius = 0;
			if (s.kind == 0) { radius = s.r; return s.c; }
			if (s.kind == 2) { radius = s.r; var ab = s.b - s.a; float t = ab.sqrMagnitude > 0 ? Mathf.Clamp01(Vector3.Dot(p - s.a, ab) / ab.sqrMagnitude) : 0; return s.a + ab * t; }
			var l = Quaternion.Inverse(s.rot) * (p - s.c);
			l = new Vector3(Mathf.Clamp(l.x, -s.half.x, s.half.x), Mathf.Clamp(l.y, -s.half.y, s.half.y), Mathf.Clamp(l.z, -s.half.z, s.half.z));
			return s.c + s.rot * l;
		}
		static bool Overlap(Shape p, Shape q, out Vector3 n, out float depth) {
			const float slop = 0.001f;
			if (p.kind == 0 || q.kind == 0) {
				bool flip = p.kind != 0;
				Shape s = flip ? q : p, o = flip ? p : q;
				var pt = Closest(o, s.c, out float extra);
				var d = s.c - pt;
				float dist = d.magnitude;
				depth = s.r + extra - dist;
				n = dist > 1e-6f ? d / dist : Vector3.up;
				if (flip) n = -n;
				return depth > -slop;
			}
			// Any pair without a sphere, rotated boxes and capsules included, is tested by its
			// axis-aligned bounds, so objects can touch here across empty corners where Unity,
			// which uses the exact shapes, finds no contact.
			var ov = new Vector3(Mathf.Min(p.max.x, q.max.x) - Mathf.Max(p.min.x, q.min.x), Mathf.Min(p.max.y, q.max.y) - Mathf.Max(p.min.y, q.min.y), Mathf.Min(p.max.z, q.max.z) - Mathf.Max(p.min.z, q.min.z));
			depth = Mathf.Min(ov.x, Mathf.Min(ov.y, ov.z));
			var dc = (p.min + p.max) - (q.min + q.max);
			n = depth == ov.y ? new Vector3(0, Mathf.Sign(dc.y), 0) : depth == ov.x ? new Vector3(Mathf.Sign(dc.x), 0, 0) : new Vector3(0, 0, Mathf.Sign(dc.z));
			return depth > -slop;
		}

		internal static bool Test(Collider c, Ray ray, float max, out RaycastHit hit) {
			hit = default;
			var s = c.Shape();
			Vector3 o = ray.origin, d = ray.direction, nrm;
			float t;
			if (s.kind == 0) {
				var m = o - s.c;
				float b = Vector3.Dot(m, d), cc = m.sqrMagnitude - s.r * s.r, disc = b * b - cc;
				if (cc > 0 && b > 0 || disc < 0) return false;
				t = -b - Mathf.Sqrt(disc);
				if (t < 0) return false;
				nrm = (o + d * t - s.c).normalized;
			}
			else {
				// Capsules are hit-tested as their axis-aligned bounding box, so a ray may hit
				// them where Unity's exact capsule test misses.
				var rot = s.kind == 1 ? s.rot : Quaternion.identity;
				var c0 = s.kind == 1 ? s.c : (s.min + s.max) * 0.5f;
				var h = s.kind == 1 ? s.half : (s.max - s.min) * 0.5f;
				var inv = Quaternion.Inverse(rot);
				Vector3 lo = inv * (o - c0), ld = inv * d;
				float tn = float.NegativeInfinity, tf = float.PositiveInfinity;
				int axis = 0;
				for (int k = 0; k < 3; k++) {
					if (Mathf.Abs(ld[k]) < 1e-8f) { if (Mathf.Abs(lo[k]) > h[k]) return false; continue; }
					float t1 = (-h[k] - lo[k]) / ld[k], t2 = (h[k] - lo[k]) / ld[k];
					if (t1 > t2) { var x = t1; t1 = t2; t2 = x; }
					if (t1 > tn) { tn = t1; axis = k; }
					tf = Mathf.Min(tf, t2);
					if (tn > tf) return false;
				}
				if (tn < 0) return false;
				t = tn;
				var ln = Vector3.zero; ln[axis] = -Mathf.Sign(ld[axis]);
				nrm = rot * ln;
			}
			if (t > max) return false;
			hit = new RaycastHit { point = o + d * t, normal = nrm, distance = t, collider = c };
			return true;
		}
		static bool Cast(Ray ray, float max, int mask, out RaycastHit best) {
			best = default;
			bool found = false;
			foreach (var c in Colliders()) {
				if ((mask & (1 << c.gameObject.layer)) == 0) continue;
				if (Test(c, ray, max, out var h) && (!found || h.distance < best.distance)) { best = h; found = true; }
			}
			return found;
		}
		public static bool Raycast(Vector3 origin, Vector3 direction, float distance = Mathf.Infinity, int layerMask = DefaultRaycastLayers) => Cast(new Ray(origin, direction), distance, layerMask, out _);
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float distance = Mathf.Infinity, int layerMask = DefaultRaycastLayers) => Cast(new Ray(origin, direction), distance, layerMask, out hit);
		public static bool Raycast(Ray ray, float distance = Mathf.Infinity, int layerMask = DefaultRaycastLayers) => Cast(ray, distance, layerMask, out _);
		public static bool Raycast(Ray ray, out RaycastHit hit, float distance = Mathf.Infinity, int layerMask = DefaultRaycastLayers) => Cast(ray, distance, layerMask, out hit);
	}
}
