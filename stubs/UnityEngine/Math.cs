// Stand-in for Unity 4's engine (not Unity): the vector, rotation, matrix and rectangle math that
// the game's scripts use, computed for real.
using System;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero { get { return new Vector3 (0, 0, 0); } }
		public float magnitude { get { return (float)Math.Sqrt (x * x + y * y + z * z); } }
		/// <summary>
		/// A zero vector gives NaN components here; Unity's normalized returns the zero vector when
		/// the length is very small.
		/// </summary>
		public Vector3 normalized { get { return this * (1 / magnitude); } }

		public static Vector3 Cross (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		}

		public static Vector3 operator + (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator * (Vector3 a, float d)
		{
			return new Vector3 (a.x * d, a.y * d, a.z * d);
		}
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion (float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity { get { return new Quaternion (0, 0, 0, 1); } }

		// The rotation whose forward (z) axis points along forward, with y kept up.
		public static Quaternion LookRotation (Vector3 forward)
		{
			var f = forward.normalized;
			var r = Vector3.Cross (new Vector3 (0, 1, 0), f).normalized;
			var u = Vector3.Cross (f, r);
			float trace = r.x + u.y + f.z;
			if (trace > 0) {
				float s = (float)Math.Sqrt (trace + 1) * 2;
				return new Quaternion ((u.z - f.y) / s, (f.x - r.z) / s, (r.y - u.x) / s, s / 4);
			}
			if (r.x > u.y && r.x > f.z) {
				float s = (float)Math.Sqrt (1 + r.x - u.y - f.z) * 2;
				return new Quaternion (s / 4, (u.x + r.y) / s, (f.x + r.z) / s, (u.z - f.y) / s);
			}
			if (u.y > f.z) {
				float s = (float)Math.Sqrt (1 + u.y - r.x - f.z) * 2;
				return new Quaternion ((u.x + r.y) / s, s / 4, (f.y + u.z) / s, (f.x - r.z) / s);
			}
			float t = (float)Math.Sqrt (1 + f.z - r.x - u.y) * 2;
			return new Quaternion ((f.x + r.z) / t, (f.y + u.z) / t, t / 4, (r.y - u.x) / t);
		}

		// Spherical interpolation along the shorter arc, t clamped to [0, 1].
		public static Quaternion Slerp (Quaternion a, Quaternion b, float t)
		{
			t = Math.Max (0, Math.Min (1, t));
			float dot = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
			if (dot < 0) {
				b = new Quaternion (-b.x, -b.y, -b.z, -b.w);
				dot = -dot;
			}
			float wa = 1 - t, wb = t;
			if (dot < 0.9995f) {
				double angle = Math.Acos (dot), sin = Math.Sin (angle);
				wa = (float)(Math.Sin ((1 - t) * angle) / sin);
				wb = (float)(Math.Sin (t * angle) / sin);
			}
			var q = new Quaternion (wa * a.x + wb * b.x, wa * a.y + wb * b.y, wa * a.z + wb * b.z, wa * a.w + wb * b.w);
			float length = (float)Math.Sqrt (q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
			return new Quaternion (q.x / length, q.y / length, q.z / length, q.w / length);
		}

		// Rotates a vector: v + 2w(q x v) + 2 q x (q x v).
		public static Vector3 operator * (Quaternion q, Vector3 v)
		{
			var axis = new Vector3 (q.x, q.y, q.z);
			var t = Vector3.Cross (axis, v) * 2;
			return v + t * q.w + Vector3.Cross (axis, t);
		}
	}

	// A 4x4 matrix, stored row by row.
	public struct Matrix4x4
	{
		/// <summary>
		/// A default Matrix4x4 has no array here, so its members throw; in Unity the default is the
		/// all-zero matrix.
		/// </summary>
		float[] m;

		public static Matrix4x4 identity { get { return TRS (Vector3.zero, Quaternion.identity, new Vector3 (1, 1, 1)); } }

		// Translation * rotation * scale.
		public static Matrix4x4 TRS (Vector3 pos, Quaternion q, Vector3 s)
		{
			float x = q.x, y = q.y, z = q.z, w = q.w;
			return new Matrix4x4 { m = new[] {
					(1 - 2 * (y * y + z * z)) * s.x, 2 * (x * y - z * w) * s.y, 2 * (x * z + y * w) * s.z, pos.x,
					2 * (x * y + z * w) * s.x, (1 - 2 * (x * x + z * z)) * s.y, 2 * (y * z - x * w) * s.z, pos.y,
					2 * (x * z - y * w) * s.x, 2 * (y * z + x * w) * s.y, (1 - 2 * (x * x + y * y)) * s.z, pos.z,
					0, 0, 0, 1
				}
			};
		}

		public Vector3 MultiplyPoint (Vector3 v)
		{
			float[] r = new float[4];
			for (int i = 0; i < 4; i++)
				r [i] = m [i * 4] * v.x + m [i * 4 + 1] * v.y + m [i * 4 + 2] * v.z + m [i * 4 + 3];
			return new Vector3 (r [0] / r [3], r [1] / r [3], r [2] / r [3]);
		}

		// Gauss-Jordan elimination with partial pivoting.
		public Matrix4x4 inverse {
			get {
				float[] a = (float[])m.Clone (), inv = identity.m;
				for (int c = 0; c < 4; c++) {
					int p = c;
					for (int r = c + 1; r < 4; r++)
						if (Math.Abs (a [r * 4 + c]) > Math.Abs (a [p * 4 + c]))
							p = r;
					for (int k = 0; k < 4; k++) {
						float t = a [c * 4 + k]; a [c * 4 + k] = a [p * 4 + k]; a [p * 4 + k] = t;
						t = inv [c * 4 + k]; inv [c * 4 + k] = inv [p * 4 + k]; inv [p * 4 + k] = t;
					}
					float d = a [c * 4 + c];
					for (int k = 0; k < 4; k++) {
						a [c * 4 + k] /= d;
						inv [c * 4 + k] /= d;
					}
					for (int r = 0; r < 4; r++) {
						float f = a [r * 4 + c];
						if (r == c || f == 0)
							continue;
						for (int k = 0; k < 4; k++) {
							a [r * 4 + k] -= f * a [c * 4 + k];
							inv [r * 4 + k] -= f * inv [c * 4 + k];
						}
					}
				}
				return new Matrix4x4 { m = inv };
			}
		}
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains (Vector3 point)
		{
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}

		public override string ToString ()
		{
			// Prints whole numbers without labels, such as (0, 0, 100, 50); Unity's Rect.ToString
			// labels each value with two decimals, as (x:0.00, y:0.00, width:100.00,
			// height:50.00).
			return string.Format ("({0:0}, {1:0}, {2:0}, {3:0})", x, y, width, height);
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color (float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color cyan { get { return new Color (0, 1, 1, 1); } }

		public override string ToString ()
		{
			return string.Format ("RGBA({0:0.000}, {1:0.000}, {2:0.000}, {3:0.000})", r, g, b, a);
		}
	}

	public static class Mathf
	{
		public static int CeilToInt (float f)
		{
			return (int)Math.Ceiling (f);
		}
	}
}
