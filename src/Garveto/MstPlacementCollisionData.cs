using System;
using UnityEngine;

namespace Garveto
{
	/// <summary>
	/// Placed collisions: map jump destinations and item boxes.
	/// </summary>
	public class MstPlacementCollisionData : MstData<MstPlacementCollisionData.Param>
	{
		/// <summary>
		/// One row.
		/// </summary>
		[Serializable]
		public class Param
		{
			public string m_id;
			public float m_positionX;
			public float m_positionY;
			public float m_positionZ;
			public bool m_isItemBox;
		}
	}
}
