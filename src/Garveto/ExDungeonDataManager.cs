namespace Garveto
{
	/// <summary>
	/// The extra dungeons: their scenes' names begin with "me_".
	/// </summary>
	public static class ExDungeonDataManager
	{
		/// <summary>
		/// Whether the current scene is an extra dungeon.
		/// </summary>
		public static bool IsExDungeon()
		{
			return SceneChangeManager.currentSceneName.StartsWith("me_");
		}
	}
}
