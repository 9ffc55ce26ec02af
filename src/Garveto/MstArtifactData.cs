using System;
using UnityEngine;

namespace Garveto
{
	/// <summary>
	/// Artifacts: their floor passives and the event value flag each turns on.
	/// </summary>
	public class MstArtifactData : MstData<MstArtifactData.Param>
	{
		/// <summary>
		/// One row.
		/// </summary>
		[Serializable]
		public class Param
		{
			public string m_id;
			public string m_floorPassiveId;
			public string m_floorPassiveIdForOriginal03;
			public int m_floorPassiveArea;
			public int m_eventValue;
			public int m_eventValueParam;
		}
	}
}
