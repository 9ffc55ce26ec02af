using System.Collections.Generic;
using UnityEngine;

namespace Garveto
{
	/// <summary>
	/// The artifacts built on lost points: which flags they turn on and where their floor passives work.
	/// </summary>
	public class GenerateSystemManager : SingletonMonoBehaviour<GenerateSystemManager>
	{
		/// <summary>
		/// Artifacts still being created in the field.
		/// </summary>
		public int creatingCount
		{
			get;
			set;
		}

		/// <summary>
		/// Whether a built artifact turns the flag on.
		/// </summary>
		public bool IsEnableArtifactFlag(EventValue eventValue)
		{
			return IsEnableArtifactFlag(eventValue, 1);
		}

		/// <summary>
		/// Whether a built artifact turns the flag on with at least the value.
		/// </summary>
		public bool IsEnableArtifactFlag(EventValue eventValue, int value)
		{
			List<SaveDataManager.LostPoint> list = SingletonMonoBehaviour<SaveDataManager>.instance.GetEnableArtifactList();
			for(int i=0; i<list.Count; ++i)
			{
				MstArtifactData.Param param = SingletonMonoBehaviour<MasterDataManager>.instance.GetArtifactData(list[i].m_artifactId);
				if(param == null) continue;
				if(param.m_eventValue == (int)eventValue && param.m_eventValueParam >= value)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Whether the artifact is built on some lost point.
		/// </summary>
		public bool IsEnableArtifactFlag(string artifactId)
		{
			return SingletonMonoBehaviour<SaveDataManager>.instance.GetEnableArtifactList().Exists(lostPoint => lostPoint.m_artifactId == artifactId);
		}

		/// <summary>
		/// Floor passives do not work in the extra dungeons, the colosseum or the moon area.
		/// </summary>
		public bool IsEnableFloorPassive(bool isExDungeon, bool isColosseum, bool isMoonArea)
		{
			return isExDungeon == false && isColosseum == false && isMoonArea == false;
		}

		/// <summary>
		/// Whether a floor passive of the lost point's area works in the area.
		/// </summary>
		public bool IsEnableFloorPassive(int areaId, int lostPointAreaId, ExcelDefine.FloorPassiveArea floorPassiveArea)
		{
			switch(floorPassiveArea)
			{
				case ExcelDefine.FloorPassiveArea.InArea:
					return areaId == lostPointAreaId;
				case ExcelDefine.FloorPassiveArea.OutArea:
					return areaId != lostPointAreaId;
			}
			return true;
		}
	}
}
