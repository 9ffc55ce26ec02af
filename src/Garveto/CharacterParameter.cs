using System;

namespace Garveto
{
	/// <summary>
	/// What every character has: its id and level.
	/// </summary>
	[Serializable]
	public class CharacterParameter
	{
		public string m_characterId;
		public int m_level;

		/// <summary>
		/// The character's id.
		/// </summary>
		public string characterId
		{
			get
			{
				return m_characterId;
			}
		}

		/// <summary>
		/// The character's level.
		/// </summary>
		public int level
		{
			get
			{
				return m_level;
			}
		}
	}
}
