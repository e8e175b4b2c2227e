// Stand-in for the Unity engine, not Unity itself: vectors, rotations, matrices and rects.
using System;

namespace UnityEngine
{
	public static class Mathf
	{
		public static float Abs(float f)
		{
			return Math.Abs(f);
		}

		public static float Sqrt(float f)
		{
			return (float)Math.Sqrt(f);
		}
	}

	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public override string ToString()
		{
			return string.Format("({0:0.00}, {1:0.00})", x, y);
		}
	}

	/// <summary>
	/// Unlike Unity's Vector3, which prints its coordinates, this stub overrides no ToString and so
	/// prints the type name; Quaternion here is the same.
	/// </summary>
	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero
		{
			get { return new Vector3(0, 0, 0); }
		}

		public static Vector3 up
		{
			get { return new Vector3(0, 1, 0); }
		}

		public static Vector3 forward
		{
			get { return new Vector3(0, 0, 1); }
		}

		public float magnitude
		{
			get { return Mathf.Sqrt(Dot(this, this)); }
		}

		public static float Dot(Vector3 a, Vector3 b)
		{
			return a.x * b.x + a.y * b.y + a.z * b.z;
		}

		public static Vector3 Cross(Vector3 a, Vector3 b)
		{
			return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		}

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator *(Vector3 a, float d)
		{
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}

		public static Vector3 operator *(float d, Vector3 a)
		{
			return a * d;
		}
	}

	public struct Quaternion
	{
		public float x;
		public float y;
		public float z;
		public float w;

		public Quaternion(float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity
		{
			get { return new Quaternion(0, 0, 0, 1); }
		}

		public static Quaternion AngleAxis(float angle, Vector3 axis)
		{
			double half = angle * Math.PI / 360;
			Vector3 a = axis * (float)(Math.Sin(half) / axis.magnitude);
			return new Quaternion(a.x, a.y, a.z, (float)Math.Cos(half));
		}

		/// <summary>Degrees about z, then x, then y, as Unity turns them.</summary>
		public static Quaternion Euler(Vector3 euler)
		{
			return AngleAxis(euler.y, Vector3.up) * AngleAxis(euler.x, new Vector3(1, 0, 0)) * AngleAxis(euler.z, Vector3.forward);
		}

		/// <summary>The degrees, each in 0..360, that Euler turns back into this rotation.</summary>
		public Vector3 eulerAngles
		{
			get
			{
				Vector3 right = this * new Vector3(1, 0, 0);
				Vector3 up = this * Vector3.up;
				Vector3 ahead = this * Vector3.forward;
				double x = Math.Asin(Math.Max(-1, Math.Min(1, -ahead.y)));
				return new Vector3(Degrees(x), Degrees(Math.Atan2(ahead.x, ahead.z)), Degrees(Math.Atan2(right.y, up.y)));
			}
		}

		static float Degrees(double radians)
		{
			return (float)((radians * 180 / Math.PI + 360) % 360);
		}

		public static Quaternion Inverse(Quaternion q)
		{
			return new Quaternion(-q.x, -q.y, -q.z, q.w);
		}

		public static Quaternion operator *(Quaternion a, Quaternion b)
		{
			return new Quaternion(
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
				a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			Vector3 u = new Vector3(q.x, q.y, q.z);
			Vector3 t = 2 * Vector3.Cross(u, v);
			return v + q.w * t + Vector3.Cross(u, t);
		}
	}

	/// <summary>An affine matrix: the bottom row is always 0 0 0 1.</summary>
	public struct Matrix4x4
	{
		/// <summary>
		/// Unity's Matrix4x4 also has m30 to m33 and can hold any 4x4 matrix, but this stub keeps
		/// only the top three rows.
		/// </summary>
		public float m00, m01, m02, m03;
		public float m10, m11, m12, m13;
		public float m20, m21, m22, m23;

		public static Matrix4x4 identity
		{
			get { return TRS(Vector3.zero, Quaternion.identity, new Vector3(1, 1, 1)); }
		}

		public static Matrix4x4 TRS(Vector3 pos, Quaternion q, Vector3 s)
		{
			Vector3 x = q * new Vector3(s.x, 0, 0);
			Vector3 y = q * new Vector3(0, s.y, 0);
			Vector3 z = q * new Vector3(0, 0, s.z);
			Matrix4x4 m;
			m.m00 = x.x; m.m01 = y.x; m.m02 = z.x; m.m03 = pos.x;
			m.m10 = x.y; m.m11 = y.y; m.m12 = z.y; m.m13 = pos.y;
			m.m20 = x.z; m.m21 = y.z; m.m22 = z.z; m.m23 = pos.z;
			return m;
		}

		public Vector3 MultiplyPoint3x4(Vector3 p)
		{
			return new Vector3(
				m00 * p.x + m01 * p.y + m02 * p.z + m03,
				m10 * p.x + m11 * p.y + m12 * p.z + m13,
				m20 * p.x + m21 * p.y + m22 * p.z + m23);
		}
	}

	public struct Rect
	{
		public float x;
		public float y;
		public float width;
		public float height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public static Color white
		{
			get
			{
				Color c;
				c.r = c.g = c.b = c.a = 1;
				return c;
			}
		}
	}
}
