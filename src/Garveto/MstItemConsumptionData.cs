using System;
using UnityEngine;

namespace Garveto
{
	/// <summary>
	/// Consumable items and the buffs they give.
	/// </summary>
	public class MstItemConsumptionData : MstData<MstItemConsumptionData.Param>
	{
		/// <summary>
		/// One row.
		/// </summary>
		[Serializable]
		public class Param
		{
			public string m_id;
			public string[] m_buffId;
		}
	}
}
