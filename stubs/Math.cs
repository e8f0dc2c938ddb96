// Stand-in for Unity's math types (left-handed, y up, Euler angles in Z-X-Y order): only what src/ and the example use.
using System;
using System.Globalization;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public static Vector3 left { get { return new Vector3(-1, 0, 0); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }

		public float magnitude { get { return (float)Math.Sqrt(Dot(this, this)); } }
		public Vector3 normalized { get { return magnitude > 1e-5f ? this / magnitude : zero; } }
		public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }
		internal static float Dot(Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }
		internal static Vector3 Cross(Vector3 a, Vector3 b) { return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x); }

		public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:0.00}, {1:0.00}, {2:0.00})", x, y, z); }
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		// Turns z degrees about z, then x about x, then y about y.
		public static Quaternion Euler(float x, float y, float z)
		{
			double h = Math.PI / 360;
			return new Quaternion(0, (float)Math.Sin(y * h), 0, (float)Math.Cos(y * h))
				* new Quaternion((float)Math.Sin(x * h), 0, 0, (float)Math.Cos(x * h))
				* new Quaternion(0, 0, (float)Math.Sin(z * h), (float)Math.Cos(z * h));
		}

		public static Quaternion Euler(Vector3 euler) { return Euler(euler.x, euler.y, euler.z); }

		public Vector3 eulerAngles
		{
			get
			{
				double m12 = 2 * (y * z - w * x), m02 = 2 * (x * z + w * y), m22 = 1 - 2 * (x * x + y * y);
				double m10 = 2 * (x * y + w * z), m11 = 1 - 2 * (x * x + z * z);
				// Angles come out rounded to four decimal places, which Unity does not do. Both
				// give each angle in [0, 360).
				return new Vector3(Degrees(Math.Asin(Math.Max(-1, Math.Min(1, -m12)))), Degrees(Math.Atan2(m02, m22)), Degrees(Math.Atan2(m10, m11)));
			}
		}

		static float Degrees(double radians)
		{
			double d = Math.Round(radians * 180 / Math.PI, 4) % 360;
			return (float)(d < 0 ? d + 360 : d + 0.0);
		}

		public static Quaternion LookRotation(Vector3 forward)
		{
			if (forward.magnitude < 1e-5f)
				return identity;
			return Euler(Degrees(Math.Atan2(-forward.y, Math.Sqrt(forward.x * forward.x + forward.z * forward.z))), Degrees(Math.Atan2(forward.x, forward.z)), 0);
		}

		public static Quaternion Inverse(Quaternion q) { return new Quaternion(-q.x, -q.y, -q.z, q.w); }

		public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
		{
			t = Mathf.Clamp(t, 0, 1);
			double dot = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
			if (dot < 0)
			{
				dot = -dot;
				b = new Quaternion(-b.x, -b.y, -b.z, -b.w);
			}
			double ka = 1 - t, kb = t;
			if (dot < 0.9995)
			{
				double angle = Math.Acos(dot), sin = Math.Sin(angle);
				ka = Math.Sin((1 - t) * angle) / sin;
				kb = Math.Sin(t * angle) / sin;
			}
			var q = new Quaternion((float)(a.x * ka + b.x * kb), (float)(a.y * ka + b.y * kb), (float)(a.z * ka + b.z * kb), (float)(a.w * ka + b.w * kb));
			float n = (float)Math.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
			return new Quaternion(q.x / n, q.y / n, q.z / n, q.w / n);
		}

		public static Quaternion operator *(Quaternion a, Quaternion b)
		{
			return new Quaternion(
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			var u = new Vector3(q.x, q.y, q.z);
			Vector3 t = Vector3.Cross(u, v) * 2;
			return v + t * q.w + Vector3.Cross(u, t);
		}
	}

	public static class Mathf
	{
		public static float Clamp(float value, float min, float max) { return value < min ? min : value > max ? max : value; }
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();
		public static int Range(int min, int max) { return random.Next(min, max); }
	}

	public struct Color
	{
		public float r, g, b, a;
		public static Color green { get { return new Color { g = 1, a = 1 }; } }
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
		public float distance;
		/// <summary>
		/// With no collider this throws, where Unity gives null. Unity also returns an attached
		/// Rigidbody's transform before the collider's.
		/// </summary>
		public Transform transform { get { return collider.transform; } }
	}
}
