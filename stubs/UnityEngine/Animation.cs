// Stand-in for Unity's legacy Animation: named clips with a length whose time runs by speed; one plays at a time.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public enum WrapMode { Default = 0, Once = 1, Clamp = 1, Loop = 2, PingPong = 4, ClampForever = 8 }

	public class AnimationClip : Object {
		public float length = 1;
		public WrapMode wrapMode;
		public AnimationClip() { _name = ""; }
	}

	public class AnimationState {
		public string name;
		public AnimationClip clip;
		public float speed = 1, time;
		public bool enabled;
		public WrapMode wrapMode;
		public float length => clip != null ? clip.length : 0;
		public float normalizedTime { get => length > 0 ? time / length : 0; set => time = value * length; }
		internal AnimationState Copy() => (AnimationState)MemberwiseClone();
	}

	public class Animation : Behaviour, IEnumerable {
		public AnimationClip clip;
		public bool playAutomatically = true;
		public WrapMode wrapMode;
		List<AnimationState> states = new List<AnimationState>();

		public AnimationState this[string name] => states.FirstOrDefault(s => s.name == name);
		public IEnumerator GetEnumerator() => states.ToList().GetEnumerator();
		public void AddClip(AnimationClip c, string name) {
			if (c == null) return;
			var s = this[name];
			if (s == null) states.Add(s = new AnimationState { name = name });
			s.clip = c; s.wrapMode = c.wrapMode != WrapMode.Default ? c.wrapMode : wrapMode;
		}

		public bool isPlaying => states.Any(s => s.enabled);
		public bool IsPlaying(string name) => this[name]?.enabled ?? false;
		public bool Play() => clip != null && Play(Default().name);
		public bool Play(string name) {
			var s = this[name];
			if (s == null) { Debug.LogWarning("The animation state " + name + " could not be played because it couldn't be found!"); return false; }
			foreach (var o in states) o.enabled = false;
			s.enabled = true; s.time = 0;
			return true;
		}
		public void CrossFade(string name) => CrossFade(name, 0.3f);
		/// <summary>
		/// The fade time is ignored and the switch is immediate, where Unity blends the two states
		/// over fade seconds.
		/// </summary>
		public void CrossFade(string name, float fade) { if (!IsPlaying(name) || states.Count(s => s.enabled) > 1) Play(name); }
		public void Stop() { foreach (var s in states) { s.enabled = false; s.time = 0; } }
		public void Stop(string name) { var s = this[name]; if (s != null) { s.enabled = false; s.time = 0; } }
		AnimationState Default() {
			var s = states.FirstOrDefault(x => x.clip == clip);
			if (s == null) AddClip(clip, clip.name);
			return s ?? this[clip.name];
		}

		internal override void EngineEnable() { if (playAutomatically && clip != null) Play(); }
		internal override void Cloned() { states = states.Select(s => s.Copy()).ToList(); }
		internal void Advance(float dt) {
			foreach (var s in states) {
				if (!s.enabled) continue;
				s.time += dt * s.speed;
				float len = s.length;
				var mode = s.wrapMode != WrapMode.Default ? s.wrapMode : wrapMode;
				// In this stub PingPong wraps like Loop, instead of playing backward on alternate
				// passes as in Unity.
				if (mode == WrapMode.Loop || mode == WrapMode.PingPong) { if (len > 0 && s.time >= len) s.time %= len; }
				else if (s.time >= len) { s.time = len; if (mode != WrapMode.ClampForever) s.enabled = false; }
				else if (s.time < 0) { s.time = 0; s.enabled = false; }
			}
		}
	}
}
