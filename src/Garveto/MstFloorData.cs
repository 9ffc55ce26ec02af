/*
 * One row of floor settings; GetFloorDataList gathers every row whose m_id equals the scene's
 * placement name, across all sheets in data order, so a floor may have several rows.
 */
using System;
using UnityEngine;

namespace Garveto
{
	/// <summary>
	/// Floors by placement scene name, one row for each progress range.
	/// </summary>
	public class MstFloorData : MstData<MstFloorData.Param>
	{
		/// <summary>
		/// One row.
		/// </summary>
		[Serializable]
		public class Param
		{
			/// <summary>
			/// Compared with GameManager.GetPlacementSceneName of the scene, not with the scene
			/// name itself, so rows sharing this id form one floor's list.
			/// </summary>
			public string m_id;
			public int m_sceneType;
			public int m_areaId;
			public int m_machineryCondition;
			public int m_minProgress;
			public int m_maxProgress;
			public string m_enableFlag;
			public float m_cameraOffsetX;
			public float m_cameraOffsetY;
			public float m_cameraOffsetZ;
			public float m_cameraAngleX;
			public float m_cameraAngleY;
			public float m_cameraAngleZ;
			public float m_cameraDistance;
			public float m_fieldOfView;
			public float m_farClipPlane;
			public string m_groundId;
			public float m_autoShakeTime;
			public float m_autoShakeAmplitude;
			public string m_fogParameterName;
			public string m_dayBgmId;
			public string m_nightBgmId;
			public string m_environmentBgmId;
		}
	}
}
