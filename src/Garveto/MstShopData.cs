using System;
using UnityEngine;

namespace Garveto
{
	/// <summary>
	/// Shop lineups, a row for each item of a shop.
	/// </summary>
	public class MstShopData : MstData<MstShopData.Param>
	{
		/// <summary>
		/// One row.
		/// </summary>
		[Serializable]
		public class Param
		{
			public string m_shopId;
			public string m_itemId;
			public int m_timeZone;
			public int m_progress;
			public string m_enableFlag;
			public string m_disableFlag;
			public bool m_isLimited;
		}
	}
}
