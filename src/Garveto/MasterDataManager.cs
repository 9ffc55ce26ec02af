using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Garveto
{
	/// <summary>
	/// Loads the master data tables when it wakes and finds their rows.
	/// </summary>
	public class MasterDataManager : SingletonMonoBehaviour<MasterDataManager>
	{
		private const string PATH = "ScriptableObject/";

		private MstFloorData m_floorData;
		private MstGroundData m_groundData;
		private MstGlobalFieldData m_globalFieldData;
		private MstShopData m_shopData;
		private MstArtifactData m_artifactData;
		private MstLostPointPlacementData m_lostPointPlacementData;
		private MstItemConsumptionData m_itemConsumptionData;
		private MstTutorialData m_tutorialData;
		private MstPlacementCollisionData m_placementCollisionData;
		private MstBuffData m_buffData;
		private MstUniqueTextData m_uniqueTextData;

		/// <summary>
		/// The language that Language.Invalid stands for: the one the shipped texts are in.
		/// </summary>
		private Language m_language = Language.English;

		/// <summary>
		/// Number of item boxes placed in the game.
		/// </summary>
		public int itemBoxCount
		{
			get
			{
				return m_placementCollisionData.rows.Count(param => param.m_isItemBox);
			}
		}

		/// <summary>
		/// Loads every table.
		/// </summary>
		protected override void Awake()
		{
			base.Awake();
			m_floorData = Resources.Load<MstFloorData>(PATH + "MstFloorData");
			m_groundData = Resources.Load<MstGroundData>(PATH + "MstGroundData");
			m_globalFieldData = Resources.Load<MstGlobalFieldData>(PATH + "MstGlobalFieldData");
			m_shopData = Resources.Load<MstShopData>(PATH + "MstShopData");
			m_artifactData = Resources.Load<MstArtifactData>(PATH + "MstArtifactData");
			m_lostPointPlacementData = Resources.Load<MstLostPointPlacementData>(PATH + "MstLostPointPlacementData");
			m_itemConsumptionData = Resources.Load<MstItemConsumptionData>(PATH + "MstItemConsumptionData");
			m_tutorialData = Resources.Load<MstTutorialData>(PATH + "MstTutorialData");
			m_placementCollisionData = Resources.Load<MstPlacementCollisionData>(PATH + "MstPlacementCollisionData");
			m_buffData = Resources.Load<MstBuffData>(PATH + "MstBuffData");
			m_uniqueTextData = Resources.Load<MstUniqueTextData>(PATH + "MstUniqueTextData");
		}

		/// <summary>
		/// The rows of the floor whose id is the scene's placement name, in data order.
		/// </summary>
		public List<MstFloorData.Param> GetFloorDataList(string sceneName)
		{
			string id = GameManager.GetPlacementSceneName(sceneName);
			return m_floorData.rows.Where(param => param.m_id == id).ToList();
		}

		/// <summary>
		/// The ground row of the id, or null.
		/// </summary>
		public MstGroundData.Param GetGroundData(string groundId)
		{
			return m_groundData.rows.FirstOrDefault(param => param.m_id == groundId);
		}

		/// <summary>
		/// The field settings row.
		/// </summary>
		public MstGlobalFieldData.Param GetGlobalFieldData()
		{
			return m_globalFieldData.rows.FirstOrDefault();
		}

		/// <summary>
		/// The rows of a shop, or null for no such shop.
		/// </summary>
		public List<MstShopData.Param> GetShopData(string shopId)
		{
			List<MstShopData.Param> list = m_shopData.rows.Where(param => param.m_shopId == shopId).ToList();
			return list.Count > 0 ? list : null;
		}

		/// <summary>
		/// The artifact row of the id, or null.
		/// </summary>
		public MstArtifactData.Param GetArtifactData(string artifactId)
		{
			return m_artifactData.rows.FirstOrDefault(param => param.m_id == artifactId);
		}

		/// <summary>
		/// The lost point row of the id, or null.
		/// </summary>
		public MstLostPointPlacementData.Param GetLostPointPlacementDataFromId(string placementId)
		{
			return m_lostPointPlacementData.rows.FirstOrDefault(param => param.m_id == placementId);
		}

		/// <summary>
		/// The consumable item row of the id, or null.
		/// </summary>
		public MstItemConsumptionData.Param GetItemConsumptionData(string itemId)
		{
			return m_itemConsumptionData.rows.FirstOrDefault(param => param.m_id == itemId);
		}

		/// <summary>
		/// The placed collision row of the id, or null.
		/// </summary>
		public MstPlacementCollisionData.Param GetPlacementCollisionData(string id)
		{
			return m_placementCollisionData.rows.FirstOrDefault(param => param.m_id == id);
		}

		/// <summary>
		/// Every row of the buff, or null for none.
		/// </summary>
		public List<MstBuffData.Param> GetBuffData(string buffId)
		{
			List<MstBuffData.Param> list = m_buffData.rows.Where(param => param.m_id == buffId).ToList();
			return list.Count > 0 ? list : null;
		}

		/// <summary>
		/// The tutorial row of the id, or null.
		/// </summary>
		public MstTutorialData.Param GetTutorialData(string tutorialId)
		{
			return m_tutorialData.rows.FirstOrDefault(param => param.m_id == tutorialId);
		}

		/// <summary>
		/// The name of the id in the language (Invalid: the current one), variant index of those split
		/// by '|' (the last one past the end); the id itself or empty when there is no such text.
		/// </summary>
		public string GetUniqueTextName(string id, Language language = Language.Invalid, int index = 0, bool isIdWhenMissing = false)
		{
			MstUniqueTextData.Param param = GetUniqueText(id, language);
			if(param == null)
			{
				return isIdWhenMissing ? id : String.Empty;
			}
			string[] names = param.m_name.Split('|');
			return names[Mathf.Clamp(index, 0, names.Length - 1)];
		}

		/// <summary>
		/// The description of the id in the current language, or null when there is no such text.
		/// </summary>
		public string GetUniqueTextDescription(string id)
		{
			MstUniqueTextData.Param param = GetUniqueText(id, Language.Invalid);
			return param == null ? null : param.m_description;
		}

		/// <summary>
		/// The text row of the id in the language (Invalid: the current one), or null.
		/// </summary>
		private MstUniqueTextData.Param GetUniqueText(string id, Language language)
		{
			Language target = language == Language.Invalid ? m_language : language;
			return m_uniqueTextData.rows.FirstOrDefault(param => param.m_id == id && param.m_language == (int)target);
		}
	}
}
