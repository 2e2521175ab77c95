// Stand-in for Unity's audio: sources that record which clip plays and for how long; no sound is made.
namespace UnityEngine {
	public class AudioClip : Object {
		public float length { get; }
		public AudioClip(string name, float length) { _name = name; this.length = length; }
	}

	public class AudioListener : Behaviour {
		public static float volume = 1;
		public static bool pause;
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool loop, mute, playOnAwake = true;
		public float volume = 1, pitch = 1, time;
		bool playing;
		public bool isPlaying => playing;

		public void Play() { if (clip == null) return; time = 0; playing = true; }
		public void Stop() { playing = false; time = 0; }
		public void Pause() => playing = false;
		/// <summary>
		/// This does nothing, where Unity plays the given clip once on this source.
		/// </summary>
		public void PlayOneShot(AudioClip c, float volumeScale = 1) { }
		internal override void EngineEnable() { if (playOnAwake && clip != null && !playing) Play(); }
		internal override void Cloned() => playing = false;
		internal void Advance(float dt) {
			if (!playing) return;
			if (clip == null) { Stop(); return; }
			time += dt * pitch;
			if (time < clip.length) return;
			if (loop && clip.length > 0) time %= clip.length; else Stop();
		}
	}
}
