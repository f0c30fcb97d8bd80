// Stand-in for the Unity engine, which can't be had here: the vector, rotation, matrix, colour and
// rectangle maths that the game's scripts call.
using System;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 forward => new Vector3(0, 0, 1);
		public float magnitude => MathF.Sqrt(x * x + y * y + z * z);

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		public override string ToString() => $"({x:0.0}, {y:0.0}, {z:0.0})";
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		public static Quaternion identity => new Quaternion(0, 0, 0, 1);

		/// <summary>
		/// Private and in radians here, unlike Unity's public Quaternion.AngleAxis, which takes
		/// degrees.
		/// </summary>
		static Quaternion AngleAxis(float radians, Vector3 axis)
		{
			float s = MathF.Sin(radians / 2);
			return new Quaternion(axis.x * s, axis.y * s, axis.z * s, MathF.Cos(radians / 2));
		}

		// Turns forward (0, 0, 1) onto the direction with no roll: a pitch about x, then a yaw about y.
		public static Quaternion LookRotation(Vector3 f) =>
			AngleAxis(MathF.Atan2(f.x, f.z), new Vector3(0, 1, 0)) * AngleAxis(-MathF.Atan2(f.y, MathF.Sqrt(f.x * f.x + f.z * f.z)), new Vector3(1, 0, 0));

		public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			Vector3 u = new Vector3(q.x, q.y, q.z), t = Vector3.Cross(u, v) * 2;
			return v + t * q.w + Vector3.Cross(u, t);
		}

		public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
		{
			t = Math.Clamp(t, 0, 1);
			float dot = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w, sign = dot < 0 ? -1 : 1;
			float wa = 1 - t, wb = t * sign, angle = MathF.Acos(Math.Min(dot * sign, 1));
			// Nearly equal rotations are blended straight, where the sine below would be about 0.
			if (angle > 0.001f)
			{
				wa = MathF.Sin(wa * angle) / MathF.Sin(angle);
				wb = MathF.Sin(t * angle) / MathF.Sin(angle) * sign;
			}
			var q = new Quaternion(a.x * wa + b.x * wb, a.y * wa + b.y * wb, a.z * wa + b.z * wb, a.w * wa + b.w * wb);
			float n = MathF.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
			return new Quaternion(q.x / n, q.y / n, q.z / n, q.w / n);
		}
	}

	// An affine matrix: the three columns of its rotation and scale, and its translation.
	public struct Matrix4x4
	{
		/// <summary>
		/// Holds only the affine part; Unity's Matrix4x4 keeps all sixteen entries.
		/// </summary>
		Vector3 c0, c1, c2, t;

		public static Matrix4x4 identity => TRS(Vector3.zero, Quaternion.identity, new Vector3(1, 1, 1));

		public static Matrix4x4 TRS(Vector3 pos, Quaternion q, Vector3 s) =>
			new Matrix4x4 { c0 = q * new Vector3(s.x, 0, 0), c1 = q * new Vector3(0, s.y, 0), c2 = q * new Vector3(0, 0, s.z), t = pos };

		public Vector3 MultiplyPoint3x4(Vector3 p) => c0 * p.x + c1 * p.y + c2 * p.z + t;
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }

		public static Color clear => new Color(0, 0, 0, 0);
		public static Color black => new Color(0, 0, 0, 1);

		public static Color Lerp(Color p, Color q, float t)
		{
			t = Math.Clamp(t, 0, 1);
			return new Color(p.r + (q.r - p.r) * t, p.g + (q.g - p.g) * t, p.b + (q.b - p.b) * t, p.a + (q.a - p.a) * t);
		}
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }

		public bool Contains(Vector3 p) => p.x >= x && p.x < x + width && p.y >= y && p.y < y + height;
		/// <summary>
		/// Gives rounded whole numbers without labels, unlike Unity's Rect.ToString, which labels
		/// them x:, y:, width: and height:.
		/// </summary>
		public override string ToString() => $"({x:0}, {y:0}, {width:0}, {height:0})";
	}
}
