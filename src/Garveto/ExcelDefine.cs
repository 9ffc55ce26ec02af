namespace Garveto
{
	/// <summary>
	/// Enums whose int values the master data holds.
	/// </summary>
	public static class ExcelDefine
	{
		/// <summary>
		/// How a map jump leaves its floor.
		/// </summary>
		public enum MapJumpExitType
		{
			None = 0,
		}

		/// <summary>
		/// A floor with day and night scenes, one for any time, or a world map.
		/// </summary>
		public enum SceneType
		{
			None = 0,
			AnyTime = 1,
			WorldMap = 2,
		}

		/// <summary>
		/// When a shop item is sold.
		/// </summary>
		public enum TimeZone
		{
			None = 0,
			Day = 1,
			Night = 2,
		}

		/// <summary>
		/// Where an artifact's floor passive works: everywhere, in its lost point's area, or outside it.
		/// </summary>
		public enum FloorPassiveArea
		{
			All = 0,
			InArea = 1,
			OutArea = 2,
		}

		/// <summary>
		/// What a floor or gimmick allows: either, characters only, or machines only.
		/// </summary>
		public enum MachineryCondition
		{
			None = 0,
			CharacterOnly = 1,
			MachineryOnly = 2,
		}

		/// <summary>
		/// An enemy's strength against the party as a scan shows it.
		/// </summary>
		public enum MachineryScanLevel
		{
			None = 0,
			Blue = 1,
			Yellow = 2,
			Red = 3,
		}
	}
}
