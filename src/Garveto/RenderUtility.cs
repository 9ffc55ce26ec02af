// Stand-in for the renderer's fog, which is not rebuilt: it keeps what it was last told.
using System.Collections;
using UnityEngine;

namespace Garveto
{
	/// <summary>
	/// Stand-in for the renderer's helpers: keeps the fog parameter last blended to.
	/// </summary>
	public static class RenderUtility
	{
		/// <summary>
		/// The fog parameter blended to last.
		/// </summary>
		public static string fogParameterName
		{
			get;
			private set;
		}

		/// <summary>
		/// Blends the fog to the named parameter over the time.
		/// </summary>
		public static IEnumerator BlendFogSubParameterCoroutine(float time, string parameterName)
		{
			for(float count = 0.0f; count < time; count += Time.deltaTime)
			{
				yield return null;
			}
			fogParameterName = parameterName;
		}
	}
}
