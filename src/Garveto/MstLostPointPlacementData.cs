using System;
using UnityEngine;

namespace Garveto
{
	/// <summary>
	/// Lost points, where artifacts are built.
	/// </summary>
	public class MstLostPointPlacementData : MstData<MstLostPointPlacementData.Param>
	{
		/// <summary>
		/// One row.
		/// </summary>
		[Serializable]
		public class Param
		{
			public string m_id;
			public int m_areaId;
		}
	}
}
