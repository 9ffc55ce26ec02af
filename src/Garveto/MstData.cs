using System;
using System.Collections.Generic;
using UnityEngine;

namespace Garveto
{
	/// <summary>
	/// A master data table: sheets of rows, loaded from Resources/ScriptableObject/&lt;name&gt;.
	/// </summary>
	public class MstData<TParam> : ScriptableObject
	{
		/// <summary>
		/// One sheet of rows.
		/// </summary>
		[Serializable]
		public class Sheet
		{
			public string m_name;
			public List<TParam> m_list = new List<TParam>();
		}

		public List<Sheet> m_sheets = new List<Sheet>();

		/// <summary>
		/// Every row of every sheet, in order.
		/// </summary>
		public IEnumerable<TParam> rows
		{
			get
			{
				for(int i=0; i<m_sheets.Count; ++i)
				{
					for(int j=0; j<m_sheets[i].m_list.Count; ++j)
					{
						yield return m_sheets[i].m_list[j];
					}
				}
			}
		}
	}
}
