// Stand-in for Unity's Mathf and Random: float maths and one re-seedable random sequence.
using System;

namespace UnityEngine {
	public static class Mathf {
		public const float PI = (float)Math.PI;
		public const float Infinity = float.PositiveInfinity;
		public const float Deg2Rad = PI / 180f;
		public const float Rad2Deg = 180f / PI;
		public const float Epsilon = float.Epsilon;
		public static float Abs(float f) => Math.Abs(f);
		public static int Abs(int i) => Math.Abs(i);
		public static float Clamp(float v, float min, float max) => v < min ? min : v > max ? max : v;
		public static int Clamp(int v, int min, int max) => v < min ? min : v > max ? max : v;
		public static float Clamp01(float v) => Clamp(v, 0, 1);
		public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp01(t);
		public static float Min(float a, float b) => a < b ? a : b;
		public static int Min(int a, int b) => a < b ? a : b;
		public static float Max(float a, float b) => a > b ? a : b;
		public static int Max(int a, int b) => a > b ? a : b;
		public static float Sin(float f) => (float)Math.Sin(f);
		public static float Cos(float f) => (float)Math.Cos(f);
		public static float Tan(float f) => (float)Math.Tan(f);
		public static float Atan2(float y, float x) => (float)Math.Atan2(y, x);
		public static float Sqrt(float f) => (float)Math.Sqrt(f);
		public static float Pow(float f, float p) => (float)Math.Pow(f, p);
		public static float Floor(float f) => (float)Math.Floor(f);
		public static float Ceil(float f) => (float)Math.Ceiling(f);
		public static float Round(float f) => (float)Math.Round(f, MidpointRounding.ToEven);
		public static int RoundToInt(float f) => (int)Math.Round(f, MidpointRounding.ToEven);
		public static int FloorToInt(float f) => (int)Math.Floor(f);
		public static int CeilToInt(float f) => (int)Math.Ceiling(f);
		public static float Sign(float f) => f >= 0 ? 1 : -1;
		public static bool Approximately(float a, float b) => Math.Abs(b - a) < Math.Max(1e-6f * Math.Max(Math.Abs(a), Math.Abs(b)), 1e-44f);
		public static float MoveTowards(float a, float b, float d) => Math.Abs(b - a) <= d ? b : a + Sign(b - a) * d;
		public static float Repeat(float t, float length) => Clamp(t - Floor(t / length) * length, 0, length);
		public static float PingPong(float t, float length) { t = Repeat(t, length * 2); return length - Math.Abs(t - length); }
	}

	public static class Random {
		static int _seed = Environment.TickCount;
		static System.Random rng = new System.Random(_seed);
		public static int seed { get => _seed; set { _seed = value; rng = new System.Random(value); } }
		/// <summary>
		/// NextDouble never returns 1, while Unity's Random.value can, and the sequence comes from
		/// System.Random, so a given seed yields other numbers than in Unity.
		/// </summary>
		public static float value => (float)rng.NextDouble();
		public static int Range(int min, int max) => max <= min ? min : rng.Next(min, max);
		public static float Range(float min, float max) => min + (float)(rng.Next(0, 1 << 24) / (double)((1 << 24) - 1)) * (max - min);
	}
}
