using System;

namespace Garveto
{
	/// <summary>
	/// An enemy: its set data and the level a scan gave it.
	/// </summary>
	[Serializable]
	public class EnemyParameter : CharacterParameter
	{
		/// <summary>
		/// The data of the enemy set it was placed from.
		/// </summary>
		[Serializable]
		public class EnemySetData
		{
			public bool m_noScanAnnihilate;
		}

		public EnemySetData m_enemySetData = new EnemySetData();

		/// <summary>
		/// The data of the enemy set it was placed from.
		/// </summary>
		public EnemySetData enemySetData
		{
			get
			{
				return m_enemySetData;
			}
		}

		/// <summary>
		/// The level the last scan showed, None when unscanned.
		/// </summary>
		public ExcelDefine.MachineryScanLevel machineryScanLevel
		{
			get;
			set;
		}
	}
}
