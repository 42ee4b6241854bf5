// Stand-in for the Unity engine (not Unity): vectors, rotations, colours, rects, boxes, Mathf and
// Random, with Unity's conventions (Euler order Z, then X, then Y; Color.Lerp clamps).
using System;
using System.Globalization;

namespace UnityEngine {
	public struct Vector2 {
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		internal float magnitude { get { return MathF.Sqrt(x * x + y * y + z * z); } }
		internal Vector3 normalized { get { float m = magnitude; return m > 1e-5f ? this / m : zero; } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float f) { return new Vector3(a.x * f, a.y * f, a.z * f); }
		public static Vector3 operator /(Vector3 a, float f) { return new Vector3(a.x / f, a.y / f, a.z / f); }

		public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { return a + (b - a) * Mathf.Clamp(t, 0, 1); }

		public override string ToString() {
			return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
		}
	}

	public struct Quaternion {
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		public static Quaternion Euler(Vector3 e) {
			return Eje(0, 1, 0, e.y) * Eje(1, 0, 0, e.x) * Eje(0, 0, 1, e.z);
		}

		static Quaternion Eje(float ex, float ey, float ez, float grados) {
			float m = grados * Mathf.Deg2Rad / 2, s = MathF.Sin(m);
			return new Quaternion(ex * s, ey * s, ez * s, MathF.Cos(m));
		}

		public Vector3 eulerAngles {
			get {
				float sx = Math.Clamp(2 * (w * x - y * z), -1, 1);
				float ax = MathF.Asin(sx), ay, az;
				if (MathF.Abs(sx) < 0.9999f) {
					ay = MathF.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y));
					az = MathF.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z));
				} else {
					ay = MathF.Atan2(-2 * (x * z - w * y), 1 - 2 * (y * y + z * z));
					az = 0;
				}
				return new Vector3(Grados(ax), Grados(ay), Grados(az));
			}
		}

		static float Grados(float radianes) {
			float g = radianes * Mathf.Rad2Deg % 360;
			return g < 0 ? g + 360 : g + 0f;
		}

		public static Quaternion Inverse(Quaternion q) { return new Quaternion(-q.x, -q.y, -q.z, q.w); }

		public static Quaternion operator *(Quaternion a, Quaternion b) {
			return new Quaternion(
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator *(Quaternion q, Vector3 v) {
			Quaternion r = q * new Quaternion(v.x, v.y, v.z, 0) * Inverse(q);
			return new Vector3(r.x, r.y, r.z);
		}
	}

	public struct Color {
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }

		public static Color red { get { return new Color(1, 0, 0, 1); } }
		public static Color white { get { return new Color(1, 1, 1, 1); } }
		public static Color yellow { get { return new Color(1, 0.92f, 0.016f, 1); } }
		public static Color green { get { return new Color(0, 1, 0, 1); } }
		public static Color magenta { get { return new Color(1, 0, 1, 1); } }
		public static Color cyan { get { return new Color(0, 1, 1, 1); } }

		public static Color Lerp(Color a, Color b, float t) {
			t = Mathf.Clamp(t, 0, 1);
			return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
		}

		public static bool operator ==(Color p, Color q) { return p.r == q.r && p.g == q.g && p.b == q.b && p.a == q.a; }
		public static bool operator !=(Color p, Color q) { return !(p == q); }
		public override bool Equals(object o) { return o is Color && this == (Color)o; }
		public override int GetHashCode() { return (r, g, b, a).GetHashCode(); }

		public override string ToString() {
			return string.Format(CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
		}
	}

	public struct Rect {
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }

		internal bool Contains(Vector2 p) { return p.x >= x && p.x < x + width && p.y >= y && p.y < y + height; }

		public override string ToString() {
			return string.Format(CultureInfo.InvariantCulture, "({0:0.#}, {1:0.#}, {2:0.#}, {3:0.#})", x, y, width, height);
		}
	}

	public struct Bounds {
		public Vector3 center, size;
		public Bounds(Vector3 center, Vector3 size) { this.center = center; this.size = size; }
		internal Vector3 min { get { return center - size / 2; } }
		internal Vector3 max { get { return center + size / 2; } }
	}

	public static class Mathf {
		public const float Deg2Rad = MathF.PI / 180, Rad2Deg = 180 / MathF.PI;
		public static float Clamp(float valor, float min, float max) { return Math.Clamp(valor, min, max); }
		public static float Max(float a, float b) { return Math.Max(a, b); }
		public static float Min(float a, float b) { return Math.Min(a, b); }
	}

	public static class Random {
		static readonly System.Random azar = new System.Random();
		public static int Range(int min, int max) { return max > min ? azar.Next(min, max) : min; }
	}
}
