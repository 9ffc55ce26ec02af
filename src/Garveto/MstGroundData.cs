using System;
using UnityEngine;

namespace Garveto
{
	/// <summary>
	/// Ground kinds of the floors.
	/// </summary>
	public class MstGroundData : MstData<MstGroundData.Param>
	{
		/// <summary>
		/// One row.
		/// </summary>
		[Serializable]
		public class Param
		{
			public string m_id;
		}
	}
}
