// Stand-in for the Unity engine: float maths helpers.
using System;

namespace UnityEngine
{
	/// <summary>Float maths helpers.</summary>
	public static class Mathf
	{
		/// <summary>The number pi.</summary>
		public const float PI = MathF.PI;
		/// <summary>Degrees to radians factor.</summary>
		public const float Deg2Rad = MathF.PI / 180f;
		/// <summary>Limits value to min..max.</summary>
		public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;
		/// <summary>Limits value to min..max.</summary>
		public static int Clamp(int value, int min, int max) => value < min ? min : value > max ? max : value;
		/// <summary>Limits value to 0..1.</summary>
		public static float Clamp01(float value) => Clamp(value, 0f, 1f);
		/// <summary>Smallest integer not below f.</summary>
		public static int CeilToInt(float f) => (int)MathF.Ceiling(f);
		/// <summary>Smallest whole number not below f.</summary>
		public static float Ceil(float f) => MathF.Ceiling(f);
		/// <summary>The larger of two values.</summary>
		public static float Max(float a, float b) => a > b ? a : b;
		/// <summary>The smaller of two values.</summary>
		public static float Min(float a, float b) => a < b ? a : b;
		/// <summary>Sine of an angle in radians.</summary>
		public static float Sin(float f) => MathF.Sin(f);
		/// <summary>Linear interpolation, t clamped to 0..1.</summary>
		public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp01(t);
	}
}
