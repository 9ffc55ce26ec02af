// Stand-in for the renderer, which is not rebuilt: it keeps what it was last told.
namespace Garveto
{
	/// <summary>
	/// Stand-in for the renderer's time-of-day lighting: keeps the time zone and blend last given.
	/// </summary>
	public static class RenderManager
	{
		/// <summary>
		/// The time zone last given.
		/// </summary>
		public static WTimeZone timeZone
		{
			get;
			private set;
		}

		/// <summary>
		/// The blend toward it last given; 1 is at once.
		/// </summary>
		public static float blendRate
		{
			get;
			private set;
		}

		/// <summary>
		/// Lights the scene for the time zone, blending as before.
		/// </summary>
		public static void UpdateTimeZone(WTimeZone timeZone)
		{
			RenderManager.timeZone = timeZone;
		}

		/// <summary>
		/// Lights the scene for the time zone with the blend.
		/// </summary>
		public static void UpdateTimeZone(WTimeZone timeZone, float blendRate)
		{
			RenderManager.timeZone = timeZone;
			RenderManager.blendRate = blendRate;
		}
	}
}
