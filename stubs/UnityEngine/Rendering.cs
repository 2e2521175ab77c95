// Stand-in for Unity's textures, materials, renderers, cameras and GUIText: plain data the start can show.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Texture : Object {
		public virtual int width { get; set; } = 1;
		public virtual int height { get; set; } = 1;
	}

	public class Texture2D : Texture {
		public Texture2D(int width, int height) { this.width = width; this.height = height; _name = ""; }
	}

	public class Material : Object {
		public Texture mainTexture;
		public Color color = Color.white;
		readonly Dictionary<string, (Vector2 offset, Vector2 scale)> tex = new Dictionary<string, (Vector2, Vector2)>();
		public Material() { _name = ""; }
		public Material(Material source) {
			_name = source.name; mainTexture = source.mainTexture; color = source.color;
			foreach (var kv in source.tex) tex[kv.Key] = kv.Value;
		}
		internal override Object CopyAsset() => new Material(this);
		(Vector2 offset, Vector2 scale) Get(string p) => tex.TryGetValue(p, out var v) ? v : (Vector2.zero, Vector2.one);
		public void SetTextureOffset(string property, Vector2 offset) => tex[property] = (offset, Get(property).scale);
		public void SetTextureScale(string property, Vector2 scale) => tex[property] = (Get(property).offset, scale);
		public Vector2 GetTextureOffset(string property) => Get(property).offset;
		public Vector2 GetTextureScale(string property) => Get(property).scale;
	}

	public class Renderer : Component {
		public bool enabled = true;
		Material mat;
		bool own;
		public Material sharedMaterial { get => mat; set { mat = value; own = false; } }
		public Material material {
			// The private copy keeps the source's name, whereas Unity appends " (Instance)".
			get { if (!own) { mat = mat == null ? new Material() : new Material(mat); own = true; } return mat; }
			set { mat = value; own = true; }
		}
		/// <summary>
		/// There is only one slot: setting keeps the first entry, whereas Unity keeps every
		/// material in the array.
		/// </summary>
		public Material[] materials { get => new[] { material }; set => material = value.FirstOrDefault(); }
		internal override void Cloned() => own = false;
	}
	public class MeshRenderer : Renderer { }
	public class SkinnedMeshRenderer : Renderer { }

	public class Camera : Behaviour {
		public float fieldOfView = 60, depth, nearClipPlane = 0.3f, farClipPlane = 1000;
		public float aspect => (float)Screen.width / Screen.height;
		public static Camera main => allCameras.FirstOrDefault(c => c.go.tag == "MainCamera");
		public static Camera[] allCameras => Engine.FindLive(typeof(Camera)).Cast<Camera>().Where(c => c._enabled).ToArray();
		public Ray ScreenPointToRay(Vector3 p) {
			float t = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
			var d = new Vector3((2 * p.x / Screen.width - 1) * t * aspect, (2 * p.y / Screen.height - 1) * t, 1);
			// The ray starts at the camera's position, whereas Unity starts it on the near clip
			// plane.
			return new Ray(transform.position, transform.rotation * d);
		}
	}

	public class GUIText : Behaviour {
		public string text = "";
		public int fontSize;
		public TextAnchor anchor;
		public Vector2 pixelOffset;
		Material mat;
		public Material material { get => mat ?? (mat = new Material()); set => mat = value; }
		public Color color { get => material.color; set => material.color = value; }
		internal Rect ScreenRect() { var p = transform.position; return new Rect(p.x * Screen.width + pixelOffset.x, (1 - p.y) * Screen.height - pixelOffset.y, 0, 0); }
		internal override void Cloned() { if (mat != null) mat = new Material(mat); }
	}
}
