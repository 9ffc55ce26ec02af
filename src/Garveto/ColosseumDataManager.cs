namespace Garveto
{
	/// <summary>
	/// The colosseum: its scenes' names begin with "mc_".
	/// </summary>
	public static class ColosseumDataManager
	{
		/// <summary>
		/// Whether the current scene is the colosseum.
		/// </summary>
		public static bool IsColosseum()
		{
			return SceneChangeManager.currentSceneName.StartsWith("mc_");
		}
	}
}
