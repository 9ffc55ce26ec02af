using System.Collections.Generic;

namespace Garveto
{
	/// <summary>
	/// A set of buff and debuff rows working together on a character.
	/// </summary>
	public class BuffDebuffParameter
	{
		private List<MstBuffData.Param> m_paramList;

		/// <summary>
		/// The rows of the buffs.
		/// </summary>
		public List<MstBuffData.Param> paramList
		{
			get
			{
				return m_paramList;
			}
		}

		/// <summary>
		/// Holds the rows given.
		/// </summary>
		public BuffDebuffParameter(List<MstBuffData.Param> paramList)
		{
			m_paramList = paramList;
		}
	}
}
