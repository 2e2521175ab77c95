// Stand-in for Unity's Time, coroutines and yield instructions: game time advanced by the frame driver.
using System;
using System.Collections;

namespace UnityEngine {
	public static class Time {
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float timeScale { get; set; } = 1;
		public static float fixedDeltaTime { get; set; } = 0.02f;
		public static int frameCount { get; internal set; }
		public static float realtimeSinceStartup { get; internal set; }
		public static float timeSinceLevelLoad => time;
		/// <summary>
		/// This equals time here, whereas Unity gives the time the latest FixedUpdate began.
		/// </summary>
		public static float fixedTime => time;
	}

	public class YieldInstruction { }
	public sealed class WaitForSeconds : YieldInstruction { internal float seconds; public WaitForSeconds(float seconds) { this.seconds = seconds; } }
	public sealed class WaitForEndOfFrame : YieldInstruction { }
	public sealed class WaitForFixedUpdate : YieldInstruction { }

	public sealed class Coroutine : YieldInstruction {
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal string method;
		internal bool done;
		double until = -1;
		Coroutine waitFor;
		int stepFrame;

		internal void Finish() {
			done = true;
			foreach (var c in Engine.coroutines.ToArray())
				if (c.waitFor == this && !c.done && Engine.Live(c.owner) && c.owner.go.activeInHierarchy) c.Step();
		}
		internal bool Ready() => waitFor != null ? waitFor.done : until >= 0 ? Engine.now >= until - 1e-6 : Time.frameCount > stepFrame;
		internal void Step() {
			stepFrame = Time.frameCount;
			until = -1; waitFor = null;
			try { if (!routine.MoveNext()) { Finish(); return; } }
			catch (Exception e) { Engine.LogException(e); Finish(); return; }
			var y = routine.Current;
			// WaitForEndOfFrame and WaitForFixedUpdate get no special handling and resume on the
			// next frame, like a null yield.
			if (y is WaitForSeconds w && w.seconds > 0) until = Engine.now + w.seconds;
			else if (y is Coroutine c) waitFor = c;
			else if (y is IEnumerator e) waitFor = owner.StartCoroutine(e);
		}
	}
}
