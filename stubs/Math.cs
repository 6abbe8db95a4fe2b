// Stand-in for Unity 4's Mathf, Random, Vector2, Vector3, Quaternion and Color: what Space Axe's scripts use.
// Quaternion keeps its Euler angles only, since the stand-in applies no rotation.
using System.Globalization;

namespace UnityEngine {
	public static class Mathf {
		public const float PI = (float)System.Math.PI;

		public static float Sin(float f) { return (float)System.Math.Sin(f); }
		public static float Cos(float f) { return (float)System.Math.Cos(f); }
		public static float Atan2(float y, float x) { return (float)System.Math.Atan2(y, x); }
		public static float Abs(float f) { return System.Math.Abs(f); }
		public static float Sign(float f) { return f >= 0f ? 1f : -1f; }
		public static float Min(float a, float b) { return System.Math.Min(a, b); }
		public static float Max(float a, float b) { return System.Math.Max(a, b); }
		/// <summary>
		/// System.Math.Clamp throws when min is greater than max; Unity's Mathf.Clamp does not
		/// throw.
		/// </summary>
		public static float Clamp(float value, float min, float max) { return System.Math.Clamp(value, min, max); }
		public static int Clamp(int value, int min, int max) { return System.Math.Clamp(value, min, max); }
		public static float Clamp01(float value) { return Clamp(value, 0f, 1f); }
	}

	public static class Random {
		static System.Random random = new System.Random();

		public static float value {
			get { return (float)random.NextDouble(); }
		}

		public static float Range(float min, float max) {
			return min + value * (max - min);
		}

		// max is excluded
		public static int Range(int min, int max) {
			// System.Random.Next throws when min is greater than max, which Unity's Random.Range
			// does not.
			return random.Next(min, max);
		}
	}

	public struct Vector2 {
		public float x, y;

		public Vector2(float x, float y) {
			this.x = x;
			this.y = y;
		}

		public float magnitude {
			get { return (float)System.Math.Sqrt(x * x + y * y); }
		}

		public void Normalize() {
			float length = magnitude;
			this = length > 1E-05f ? new Vector2(x / length, y / length) : new Vector2();
		}

		public static float Dot(Vector2 a, Vector2 b) { return a.x * b.x + a.y * b.y; }
		public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }
		public static Vector2 operator *(Vector2 a, float d) { return new Vector2(a.x * d, a.y * d); }

		public override string ToString() {
			return string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2})", x, y);
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public static readonly Vector3 up = new Vector3(0f, 1f, 0f);

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public float magnitude {
			get { return (float)System.Math.Sqrt(x * x + y * y + z * z); }
		}

		public void Normalize() {
			float length = magnitude;
			this = length > 1E-05f ? this / length : new Vector3();
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }

		public override string ToString() {
			return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
		}
	}

	public struct Quaternion {
		public Vector3 eulerAngles;

		public static Quaternion identity {
			get { return new Quaternion(); }
		}

		public static Quaternion Euler(float x, float y, float z) {
			return new Quaternion { eulerAngles = new Vector3(x, y, z) };
		}

		public static Quaternion LookRotation(Vector3 forward) {
			// Only the yaw from forward's x and z is kept and forward.y is dropped, unlike Unity:
			// forward (1, 0, 1) gives y = 45, (0, 0, −1) gives 180.
			return Euler(0f, Mathf.Atan2(forward.x, forward.z) * 180f / Mathf.PI, 0f);
		}
	}

	public struct Color {
		public float r, g, b, a;

		public static readonly Color white = new Color(1f, 1f, 1f, 1f);
		public static readonly Color gray = new Color(.5f, .5f, .5f, 1f);

		public Color(float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public override string ToString() {
			return string.Format(CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
		}
	}
}
