using System;

namespace Garveto
{
	/// <summary>
	/// Values and helpers shared by the game's systems.
	/// </summary>
	public static class Common
	{
		/// <summary>
		/// Length in game seconds of each WTimeZone, in enum order; together one 240-second day.
		/// </summary>
		public static readonly float[] GAMETIME_SECOND = { 120.0f, 20.0f, 20.0f, 60.0f, 10.0f, 10.0f };

		/// <summary>
		/// Splits a comma-separated flag list from the data into its ids, blanks dropped.
		/// </summary>
		public static string[] DelimiterToArray(string value)
		{
			if(value.IsNullOrEmpty() == true)
			{
				return new string[0];
			}
			return value.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
		}
	}
}
