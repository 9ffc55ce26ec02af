// Stand-in for the Unity engine: scene-view gizmos, recorded during the host's gizmo pass.
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>Debug drawing for the scene view.</summary>
	public static class Gizmos
	{
		internal static List<GizmoDraw> s_Recording;

		/// <summary>The colour of the next drawings.</summary>
		public static Color color { get; set; } = Color.white;
		/// <summary>Draws a wire box (recorded only during the gizmo pass).</summary>
		public static void DrawWireCube(Vector3 center, Vector3 size)
			=> s_Recording?.Add(new GizmoDraw { kind = "WireCube", color = color, from = center, to = size });
		/// <summary>Draws a ray (recorded only during the gizmo pass).</summary>
		public static void DrawRay(Vector3 from, Vector3 direction)
			=> s_Recording?.Add(new GizmoDraw { kind = "Ray", color = color, from = from, to = direction });
	}
}
