// Stand-in for the Unity engine (not Unity itself): the value types and math that src/ uses.
using System;

namespace UnityEngine {
	/// <summary>
	/// Plain value structs and static helpers under Unity's names, computed with System.Math.
	/// Vectors compare equal within a small tolerance, Lerp clamps its factor, and Euler composes
	/// single-axis turns by quaternion multiplication.
	/// </summary>
	public struct Vector2 {
		public float x, y;
		public Vector2(float x, float y){ this.x = x; this.y = y; }
		public static implicit operator Vector2(Vector3 v){ return new Vector2(v.x, v.y); }
		public static implicit operator Vector3(Vector2 v){ return new Vector3(v.x, v.y, 0); }
		public override string ToString(){ return "(" + x.ToString("F1") + ", " + y.ToString("F1") + ")"; }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z){ this.x = x; this.y = y; this.z = z; }
		public Vector3(float x, float y){ this.x = x; this.y = y; this.z = 0; }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
		public Vector3 normalized { get { float m = magnitude; return m > 1e-5f ? this / m : zero; } }
		public void Normalize(){ this = normalized; }
		public static float Distance(Vector3 a, Vector3 b){ return (a - b).magnitude; }
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t){ t = Mathf.Clamp01(t); return a + (b - a) * t; }
		public static Vector3 Scale(Vector3 a, Vector3 b){ return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }
		public static Vector3 operator +(Vector3 a, Vector3 b){ return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b){ return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator -(Vector3 a){ return new Vector3(-a.x, -a.y, -a.z); }
		public static Vector3 operator *(Vector3 a, float d){ return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator *(float d, Vector3 a){ return a * d; }
		public static Vector3 operator /(Vector3 a, float d){ return new Vector3(a.x / d, a.y / d, a.z / d); }
		public static bool operator ==(Vector3 a, Vector3 b){ return (a - b).magnitude < 1e-5f; }
		public static bool operator !=(Vector3 a, Vector3 b){ return !(a == b); }
		public override bool Equals(object o){ return o is Vector3 && this == (Vector3)o; }
		public override int GetHashCode(){ return x.GetHashCode() ^ y.GetHashCode() << 2 ^ z.GetHashCode() >> 2; }
		public override string ToString(){ return "(" + x.ToString("F1") + ", " + y.ToString("F1") + ", " + z.ToString("F1") + ")"; }
	}

	public struct Quaternion {
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w){ this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		static Quaternion Axis(float deg, int axis){
			double h = deg * Math.PI / 360.0;
			float s = (float)Math.Sin(h), c = (float)Math.Cos(h);
			return new Quaternion(axis == 0 ? s : 0, axis == 1 ? s : 0, axis == 2 ? s : 0, c);
		}

		// Unity turns about z, then x, then y.
		public static Quaternion Euler(float x, float y, float z){ return Axis(y, 1) * Axis(x, 0) * Axis(z, 2); }
		public static Quaternion Euler(Vector3 e){ return Euler(e.x, e.y, e.z); }

		public Vector3 eulerAngles {
			get {
				double sx = 2 * (w * x - y * z);
				sx = Math.Max(-1, Math.Min(1, sx));
				double ex = Math.Asin(sx);
				double ey = Math.Atan2(2 * (w * y + x * z), 1 - 2 * (x * x + y * y));
				double ez = Math.Atan2(2 * (w * z + x * y), 1 - 2 * (x * x + z * z));
				return new Vector3(Deg(ex), Deg(ey), Deg(ez));
			}
		}

		/// <summary>
		/// Rounds to three decimals before wrapping into [0, 360), so 359.9996 rounds to 360 and
		/// wraps to 0. Unity wraps into the same range but does not round.
		/// </summary>
		static float Deg(double r){ double d = r * 180.0 / Math.PI; d = Math.Round(d, 3); if(d < 0) d += 360; if(d >= 360) d -= 360; return (float)d; }

		public static Quaternion operator *(Quaternion a, Quaternion b){
			return new Quaternion(
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
				a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator *(Quaternion q, Vector3 v){
			Quaternion p = q * new Quaternion(v.x, v.y, v.z, 0) * new Quaternion(-q.x, -q.y, -q.z, q.w);
			return new Vector3(p.x, p.y, p.z);
		}

		public override string ToString(){ return "(" + x.ToString("F1") + ", " + y.ToString("F1") + ", " + z.ToString("F1") + ", " + w.ToString("F1") + ")"; }
	}

	public struct Color {
		public float r, g, b, a;
		public Color(float r, float g, float b, float a){ this.r = r; this.g = g; this.b = b; this.a = a; }
		public Color(float r, float g, float b){ this.r = r; this.g = g; this.b = b; this.a = 1; }
		public static Color white { get { return new Color(1, 1, 1); } }
		public static Color yellow { get { return new Color(1, 0.92f, 0.016f); } }
		public static Color cyan { get { return new Color(0, 1, 1); } }
		public static Color magenta { get { return new Color(1, 0, 1); } }
		public static Color gray { get { return new Color(0.5f, 0.5f, 0.5f); } }
		public static bool operator ==(Color p, Color q){ return p.r == q.r && p.g == q.g && p.b == q.b && p.a == q.a; }
		public static bool operator !=(Color p, Color q){ return !(p == q); }
		public override bool Equals(object o){ return o is Color && this == (Color)o; }
		public override int GetHashCode(){ return r.GetHashCode() ^ g.GetHashCode() ^ b.GetHashCode(); }
	}

	public static class Mathf {
		public static float Abs(float f){ return Math.Abs(f); }
		public static int Min(int a, int b){ return Math.Min(a, b); }
		public static float Clamp01(float f){ return f < 0 ? 0 : f > 1 ? 1 : f; }
	}

	public static class Random {
		internal static System.Random rng = new System.Random();
		public static void InitState(int seed){ rng = new System.Random(seed); }
		// The upper bound is left out.
		public static int Range(int min, int max){ return max <= min ? min : rng.Next(min, max); }
		// The upper bound is included.
		public static float Range(float min, float max){ return min + (float)(rng.Next() / (double)(int.MaxValue - 1)) * (max - min); }
	}

	public struct Ray {
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction){ this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit {
		public Transform transform;
		public Vector3 point;
	}
}
