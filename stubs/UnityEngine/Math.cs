// Stands in for the Unity engine: its vectors, colours and small helpers, only the members the game calls.
using System;

namespace UnityEngine {
	public struct Vector2 {
		public float x, y;

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}

		public static Vector2 right {
			get { return new Vector2 (1, 0); }
		}

		public static Vector2 operator + (Vector2 a, Vector2 b) {
			return new Vector2 (a.x + b.x, a.y + b.y);
		}

		public static Vector2 operator - (Vector2 v) {
			return new Vector2 (-v.x, -v.y);
		}

		public static Vector2 operator * (Vector2 v, float d) {
			return new Vector2 (v.x * d, v.y * d);
		}

		public static implicit operator Vector3 (Vector2 v) {
			return new Vector3 (v.x, v.y, 0);
		}

		public static implicit operator Vector2 (Vector3 v) {
			return new Vector2 (v.x, v.y);
		}

		public static Vector2 MoveTowards (Vector2 current, Vector2 target, float maxDistanceDelta) {
			Vector2 step = target + -current;
			float distance = (float)Math.Sqrt (step.x * step.x + step.y * step.y);
			if (distance <= maxDistanceDelta) {
				return target;
			}
			return current + step * (maxDistanceDelta / distance);
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero {
			get { return new Vector3 (); }
		}

		public static Vector3 one {
			get { return new Vector3 (1, 1, 1); }
		}

		public static Vector3 right {
			get { return new Vector3 (1, 0, 0); }
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) {
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator * (Vector3 v, float d) {
			return new Vector3 (v.x * d, v.y * d, v.z * d);
		}
	}

	public struct Quaternion {
	}

	public struct Bounds {
		public Vector3 center, size;

		public Bounds (Vector3 center, Vector3 size) {
			this.center = center;
			this.size = size;
		}

		public Vector3 min {
			get { return center + size * -0.5f; }
		}

		public Vector3 max {
			get { return center + size * 0.5f; }
		}
	}

	public struct Color {
		public float r, g, b, a;

		public Color (float r, float g, float b) {
			this.r = r;
			this.g = g;
			this.b = b;
			a = 1;
		}

		/// <summary>
		/// This prints only three channels with plain float formatting, unlike Unity, which prints
		/// RGBA with all four channels to three decimals.
		/// </summary>
		public override string ToString () {
			return string.Format ("RGB({0}, {1}, {2})", r, g, b);
		}
	}

	public static class Mathf {
		public static float Cos (float f) {
			return (float)Math.Cos (f);
		}

		public static int RoundToInt (float f) {
			return (int)Math.Round (f);
		}
	}

	public static class Random {
		static System.Random random = new System.Random ();

		public static int Range (int min, int max) {
			return random.Next (min, max);
		}
	}

	public static class Debug {
		public static void Log (object message) {
			Console.WriteLine (message);
		}
	}
}
