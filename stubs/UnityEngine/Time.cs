// Stand-in for the Unity engine: frame timing.
using System;

namespace UnityEngine
{
	/// <summary>Frame timing, set by the host each frame.</summary>
	public static class Time
	{
		static float s_TimeScale = 1f;

		/// <summary>Scaled seconds of the current frame.</summary>
		public static float deltaTime { get; internal set; }
		/// <summary>Unscaled seconds of the current frame.</summary>
		public static float unscaledDeltaTime { get; internal set; }
		/// <summary>The speed at which time passes (1 = normal); never negative.</summary>
		public static float timeScale { get => s_TimeScale; set => s_TimeScale = Math.Max(0f, value); }
		/// <summary>Frames run since the scene loaded (the current one included).</summary>
		public static int frameCount { get; internal set; }

		internal static void Reset()
		{
			deltaTime = 0f;
			unscaledDeltaTime = 0f;
			s_TimeScale = 1f;
			frameCount = 0;
		}
	}
}
