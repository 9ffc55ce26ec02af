using System;
using UnityEngine;

namespace Garveto
{
	/// <summary>
	/// Names and descriptions by id and language; a name may hold variants split by '|'.
	/// </summary>
	public class MstUniqueTextData : MstData<MstUniqueTextData.Param>
	{
		/// <summary>
		/// One row.
		/// </summary>
		[Serializable]
		public class Param
		{
			public string m_id;
			public int m_language;
			public string m_name;
			public string m_description;
		}
	}
}
