using System;
using UnityEngine;

namespace Garveto
{
	/// <summary>
	/// Buffs, a row for each parameter a buff changes.
	/// </summary>
	public class MstBuffData : MstData<MstBuffData.Param>
	{
		/// <summary>
		/// One row.
		/// </summary>
		[Serializable]
		public class Param
		{
			public string m_id;
			public string m_parameterType;
			public int m_value;
		}
	}
}
