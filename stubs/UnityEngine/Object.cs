// Stand-in for Unity's Object: names, ids, destroyed-equals-null, finding, destroying and instantiating.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Object {
		internal string _name;
		internal bool dead;
		int id;
		static int nextId;

		public virtual string name { get => _name; set => _name = value; }
		public int GetInstanceID() => id != 0 ? id : (id = ++nextId);
		internal static bool IsNull(Object o) => o is null || o.dead;
		internal virtual Object CopyAsset() { var c = (Object)MemberwiseClone(); c.id = 0; c.dead = false; return c; }

		public static bool operator ==(Object a, Object b) { bool an = IsNull(a), bn = IsNull(b); return an || bn ? an && bn : ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => !IsNull(o);
		public override bool Equals(object o) => o is Object x ? this == x : o is null && dead;
		public override int GetHashCode() => GetInstanceID();
		public override string ToString() => $"{name} ({GetType().FullName})";

		public static void Destroy(Object o) => Engine.Destroy(o, 0);
		public static void Destroy(Object o, float t) => Engine.Destroy(o, t);
		public static void DestroyImmediate(Object o) => Engine.DestroyNow(o);
		/// <summary>
		/// Any object is marked to be kept here, child or root, while Unity applies this only to
		/// root objects and warns for others.
		/// </summary>
		public static void DontDestroyOnLoad(Object o) {
			var go = o as GameObject ?? (o as Component)?.go;
			if (go != null) go.keep = true;
		}
		public static Object FindObjectOfType(Type t) => Engine.FindLive(t).FirstOrDefault();
		public static Object[] FindObjectsOfType(Type t) {
			var all = Engine.FindLive(t).ToList();
			var arr = Array.CreateInstance(typeof(Object).IsAssignableFrom(t) ? t : typeof(Object), all.Count);
			for (int i = 0; i < all.Count; i++) arr.SetValue(all[i], i);
			return (Object[])arr;
		}
		public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));
		public static Object Instantiate(Object o) => Engine.Clone(o, null, null);
		public static Object Instantiate(Object o, Vector3 position, Quaternion rotation) => Engine.Clone(o, position, rotation);
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute {
		public Type m_Type0, m_Type1, m_Type2;
		public RequireComponent(Type t) { m_Type0 = t; }
		public RequireComponent(Type t, Type t1) { m_Type0 = t; m_Type1 = t1; }
		public RequireComponent(Type t, Type t1, Type t2) { m_Type0 = t; m_Type1 = t1; m_Type2 = t2; }
		internal IEnumerable<Type> Types => new[] { m_Type0, m_Type1, m_Type2 }.Where(x => x != null);
	}
	[AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.Class)] public class ExecuteInEditMode : Attribute { }
}
