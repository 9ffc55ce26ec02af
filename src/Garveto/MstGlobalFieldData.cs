using System;
using UnityEngine;

namespace Garveto
{
	/// <summary>
	/// Field settings; the first row holds them.
	/// </summary>
	public class MstGlobalFieldData : MstData<MstGlobalFieldData.Param>
	{
		/// <summary>
		/// One row.
		/// </summary>
		[Serializable]
		public class Param
		{
			public float m_fieldRunSpeed;
			public int m_scanRedLevel;
			public int m_scanBlueLevel;
		}
	}
}
