using System;
using UnityEngine;

namespace Garveto
{
	/// <summary>
	/// Tutorials and the images of their pages.
	/// </summary>
	public class MstTutorialData : MstData<MstTutorialData.Param>
	{
		/// <summary>
		/// One row.
		/// </summary>
		[Serializable]
		public class Param
		{
			public string m_id;
			public string[] m_graphicId;
		}
	}
}
