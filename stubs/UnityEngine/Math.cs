// Stand-in for the Unity engine: vectors, rotations and the interpolation that the game's scripts use.
using System;

namespace UnityEngine {

	public struct Vector3 {
		public float x, y, z;
		public static readonly Vector3 forward = new Vector3(0, 0, 1);

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		/// <summary>
		/// Only vector times float is defined; Unity also accepts the float on the left and
		/// division.
		/// </summary>
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

		public override string ToString() { return string.Format("({0:F1}, {1:F1}, {2:F1})", x, y, z); }
	}

	public struct Quaternion {
		float x, y, z, w;

		Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		// Turns about z, then x, then y, as the engine orders Euler angles.
		public static Quaternion Euler(float x, float y, float z) { return Turn(0, 1, 0, y) * Turn(1, 0, 0, x) * Turn(0, 0, 1, z); }

		static Quaternion Turn(float ax, float ay, float az, float degrees)
		{
			double half = degrees * Math.PI / 360;
			float s = (float)Math.Sin(half);
			return new Quaternion(ax * s, ay * s, az * s, (float)Math.Cos(half));
		}

		public static Quaternion operator *(Quaternion a, Quaternion b)
		{
			return new Quaternion(a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y, a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w, a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			var u = new Vector3(q.x, q.y, q.z);
			Vector3 t = Cross(u, v) * 2;
			return v + t * q.w + Cross(u, t);
		}

		static Vector3 Cross(Vector3 a, Vector3 b) { return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x); }
	}

	public static class Mathf {
		public static float Lerp(float a, float b, float t) { return a + (b - a) * Math.Clamp(t, 0, 1); }

		// Takes the short way round, so 350 to 10 passes through 0.
		public static float LerpAngle(float a, float b, float t)
		{
			float delta = Repeat(b - a, 360);
			return Lerp(a, a + (delta > 180 ? delta - 360 : delta), t);
		}

		/// <summary>
		/// Internal here, while Unity's Mathf.Repeat is public.
		/// </summary>
		internal static float Repeat(float value, float length) { return value - (float)Math.Floor(value / length) * length; }
		internal static float Degrees(double radians) { return Repeat((float)(radians * 180 / Math.PI), 360); }
	}
}
