// Stand-in for the Unity engine: 2D and 3D vectors.
using System;
using System.Globalization;

namespace UnityEngine
{
	/// <summary>A 2D vector.</summary>
	[Serializable]
	public struct Vector2
	{
		/// <summary>The x component.</summary>
		public float x;
		/// <summary>The y component.</summary>
		public float y;

		/// <summary>Creates a vector from its components.</summary>
		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		/// <summary>(0, 0).</summary>
		public static Vector2 zero => new Vector2(0f, 0f);
		/// <summary>The length of the vector.</summary>
		public float magnitude => MathF.Sqrt(x * x + y * y);
		/// <summary>This vector with length 1 (zero if too short).</summary>
		public Vector2 normalized => magnitude > 1e-5f ? this / magnitude : zero;

		/// <summary>Makes this vector length 1 (zero if too short).</summary>
		public void Normalize() => this = normalized;
		/// <summary>Component-wise sum.</summary>
		public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
		/// <summary>Component-wise difference.</summary>
		public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
		/// <summary>Scales by a number.</summary>
		public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
		/// <summary>Scales by a number.</summary>
		public static Vector2 operator *(float d, Vector2 a) => new Vector2(a.x * d, a.y * d);
		/// <summary>Divides by a number.</summary>
		public static Vector2 operator /(Vector2 a, float d) => new Vector2(a.x / d, a.y / d);
		/// <summary>True when the vectors are approximately equal.</summary>
		public static bool operator ==(Vector2 a, Vector2 b) => ((Vector3)(a - b)).sqrMagnitude < 1e-10f;

		/// <summary>The negation of ==.</summary>
		public static bool operator !=(Vector2 a, Vector2 b) => !(a == b);
		/// <summary>Exact component equality.</summary>
		public override bool Equals(object other) => other is Vector2 v && x.Equals(v.x) && y.Equals(v.y);
		/// <summary>Hash of the components.</summary>
		public override int GetHashCode() => HashCode.Combine(x, y);
		/// <summary>"(x.xx, y.yy)".</summary>
		public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2})", x, y);
	}

	/// <summary>A 3D vector.</summary>
	[Serializable]
	public struct Vector3
	{
		/// <summary>The x component.</summary>
		public float x;
		/// <summary>The y component.</summary>
		public float y;
		/// <summary>The z component.</summary>
		public float z;

		/// <summary>Creates a vector from its components.</summary>
		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		/// <summary>Creates a vector with z = 0.</summary>
		public Vector3(float x, float y) : this(x, y, 0f)
		{
		}

		/// <summary>(0, 0, 0).</summary>
		public static Vector3 zero => new Vector3(0f, 0f, 0f);
		/// <summary>(1, 1, 1).</summary>
		public static Vector3 one => new Vector3(1f, 1f, 1f);
		/// <summary>(0, 0, 1).</summary>
		public static Vector3 forward => new Vector3(0f, 0f, 1f);
		/// <summary>(0, -1, 0).</summary>
		public static Vector3 down => new Vector3(0f, -1f, 0f);
		/// <summary>The length of the vector.</summary>
		public float magnitude => MathF.Sqrt(sqrMagnitude);
		/// <summary>The squared length of the vector.</summary>
		public float sqrMagnitude => x * x + y * y + z * z;
		/// <summary>This vector with length 1 (zero if too short).</summary>
		public Vector3 normalized => magnitude > 1e-5f ? this / magnitude : zero;

		/// <summary>Linear interpolation, t clamped to 0..1.</summary>
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
		{
			t = Mathf.Clamp01(t);
			return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
		}

		/// <summary>Component-wise product.</summary>
		public static Vector3 Scale(Vector3 a, Vector3 b) => new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
		/// <summary>Distance between two points.</summary>
		public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
		/// <summary>Component-wise minimum.</summary>
		public static Vector3 Min(Vector3 a, Vector3 b)
			=> new Vector3(MathF.Min(a.x, b.x), MathF.Min(a.y, b.y), MathF.Min(a.z, b.z));
		/// <summary>Component-wise maximum.</summary>
		public static Vector3 Max(Vector3 a, Vector3 b)
			=> new Vector3(MathF.Max(a.x, b.x), MathF.Max(a.y, b.y), MathF.Max(a.z, b.z));
		/// <summary>Component-wise sum.</summary>
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		/// <summary>Component-wise difference.</summary>
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		/// <summary>Negation.</summary>
		public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
		/// <summary>Scales by a number.</summary>
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		/// <summary>Scales by a number.</summary>
		public static Vector3 operator *(float d, Vector3 a) => new Vector3(a.x * d, a.y * d, a.z * d);
		/// <summary>Divides by a number.</summary>
		public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);
		/// <summary>True when the squared distance is below 1e-10.</summary>
		public static bool operator ==(Vector3 a, Vector3 b) => (a - b).sqrMagnitude < 1e-10f;
		/// <summary>The negation of ==.</summary>
		public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
		/// <summary>Drops z.</summary>
		public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
		/// <summary>Adds z = 0.</summary>
		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0f);
		/// <summary>Exact component equality.</summary>
		public override bool Equals(object other) => other is Vector3 v && x.Equals(v.x) && y.Equals(v.y) && z.Equals(v.z);
		/// <summary>Hash of the components.</summary>
		public override int GetHashCode() => HashCode.Combine(x, y, z);
		/// <summary>"(x.xx, y.yy, z.zz)".</summary>
		public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
	}
}
