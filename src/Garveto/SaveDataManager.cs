using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Garveto
{
	/// <summary>
	/// The game in progress, in memory; it starts from the new game's data when it wakes.
	/// </summary>
	public class SaveDataManager : SingletonMonoBehaviour<SaveDataManager>
	{
		/// <summary>
		/// Game settings: the key map, a KeyMap for each KeyConfig slot, and the difficulty.
		/// </summary>
		[Serializable]
		public class Config
		{
			public InputDeviceManager.KeyMap[] m_keyMap;
			public Difficulty m_difficulty = Difficulty.Normal;
		}

		/// <summary>
		/// A sub event and how far it has gone.
		/// </summary>
		[Serializable]
		public class SubEvent
		{
			/// <summary>
			/// How far a sub event has gone.
			/// </summary>
			public enum State
			{
				None,
				Running,
				Clear,
			}

			public string m_id;
			public State m_state;
		}

		/// <summary>
		/// A lost point with the artifact built on it.
		/// </summary>
		[Serializable]
		public class LostPoint
		{
			public string m_placementId;
			public string m_artifactId;
		}

		/// <summary>
		/// A shop item's record: the shops whose stock of it has run out.
		/// </summary>
		[Serializable]
		public class ShopItem
		{
			public string m_itemId;
			public List<string> m_limitedShopIdList = new List<string>();

			/// <summary>
			/// Whether the shop has sold out its limited stock of this item.
			/// </summary>
			public bool IsLimited(string shopId)
			{
				return m_limitedShopIdList.Contains(shopId);
			}
		}

		private Config m_config;
		private List<PlayerParameter> m_playerParameterList;
		private List<SubEvent> m_subEventList;
		private List<LostPoint> m_lostPointList = new List<LostPoint>();
		private List<ShopItem> m_shopItemList = new List<ShopItem>();
		private Dictionary<string, int> m_eventValueDict = new Dictionary<string, int>();
		private Dictionary<int, int> m_tutorialValueDict = new Dictionary<int, int>();
		private HashSet<int> m_areaInSet = new HashSet<int>();
		private HashSet<string> m_floorInSet = new HashSet<string>();
		private HashSet<string> m_originalCommandUsedSet = new HashSet<string>();
		private HashSet<string> m_itemBoxSet = new HashSet<string>();
		private string m_foodItemId = String.Empty;
		private int m_foodEffectCount;
		private float m_gameTime;

		/// <summary>
		/// Play time in seconds.
		/// </summary>
		public long playTime
		{
			get;
			set;
		}
		/// <summary>
		/// Game time in game seconds since the day began; time past the day's end runs on into the next day.
		/// </summary>
		public float gameTime
		{
			get
			{
				return m_gameTime;
			}
			set
			{
				m_gameTime = value % Common.GAMETIME_SECOND.Sum();
			}
		}
		/// <summary>
		/// How far the scenario has gone.
		/// </summary>
		public int scenarioProgress
		{
			get;
			set;
		}
		/// <summary>
		/// Whether the party rides its machines.
		/// </summary>
		public MachineryState machineryState
		{
			get;
			private set;
		}
		/// <summary>
		/// Whether the boost can be used.
		/// </summary>
		public bool machineryBoostEnable
		{
			get;
			set;
		}
		/// <summary>
		/// Whether the scan can be used.
		/// </summary>
		public bool machineryScanEnable
		{
			get;
			set;
		}
		/// <summary>
		/// The machines' energy.
		/// </summary>
		public int machineryEnergy
		{
			get;
			set;
		}
		/// <summary>
		/// The machines' most energy.
		/// </summary>
		public int machineryEnergyMax
		{
			get;
			set;
		}
		/// <summary>
		/// Time left of the boost.
		/// </summary>
		public float machineryBoostTime
		{
			get;
			set;
		}
		/// <summary>
		/// Time left of the scan; -1 for no limit.
		/// </summary>
		public float machineryScanTime
		{
			get;
			set;
		}
		/// <summary>
		/// The airship's own name; empty for the default one.
		/// </summary>
		public string airshipName
		{
			get;
			set;
		}
		/// <summary>
		/// Distance walked in the field.
		/// </summary>
		public float fieldMoveDistance
		{
			get;
			set;
		}
		/// <summary>
		/// Distance toward the next walking HP recovery.
		/// </summary>
		public float recoveryHpMoveDistance
		{
			get;
			set;
		}
		/// <summary>
		/// Distance toward the next walking MP recovery.
		/// </summary>
		public float recoveryMpMoveDistance
		{
			get;
			set;
		}
		/// <summary>
		/// Distance toward the next slip damage.
		/// </summary>
		public float debuffSlipMoveDistance
		{
			get;
			set;
		}
		/// <summary>
		/// Distance moved in battle.
		/// </summary>
		public float battleMoveDistance
		{
			get;
			set;
		}
		/// <summary>
		/// Experience gained in all.
		/// </summary>
		public int totalExperience
		{
			get;
			set;
		}
		/// <summary>
		/// Money held.
		/// </summary>
		public int money
		{
			get;
			set;
		}
		/// <summary>
		/// Money gained in all.
		/// </summary>
		public int totalMoney
		{
			get;
			set;
		}
		/// <summary>
		/// Battles fought.
		/// </summary>
		public int battleCount
		{
			get;
			set;
		}
		/// <summary>
		/// Battle actions by people.
		/// </summary>
		public int humanBattleActionCount
		{
			get;
			set;
		}
		/// <summary>
		/// Battle actions by machines.
		/// </summary>
		public int machineryBattleActionCount
		{
			get;
			set;
		}
		/// <summary>
		/// Enemies defeated by machines.
		/// </summary>
		public int machineryKillCount
		{
			get;
			set;
		}
		/// <summary>
		/// Enemies defeated by the summon.
		/// </summary>
		public int setsunaKillCount
		{
			get;
			set;
		}
		/// <summary>
		/// Most hits in one attack.
		/// </summary>
		public int maxHitCount
		{
			get;
			set;
		}
		/// <summary>
		/// Most characters in one simultaneous attack.
		/// </summary>
		public int maxSimultaneousAttackCount
		{
			get;
			set;
		}
		/// <summary>
		/// Most damage in one attack.
		/// </summary>
		public int maxDamage
		{
			get;
			set;
		}
		/// <summary>
		/// Attacks on a weak point.
		/// </summary>
		public int weakAttackCount
		{
			get;
			set;
		}
		/// <summary>
		/// Critical hits.
		/// </summary>
		public int criticalCount
		{
			get;
			set;
		}
		/// <summary>
		/// Attacks avoided.
		/// </summary>
		public int avoidCount
		{
			get;
			set;
		}
		/// <summary>
		/// Spritnite made.
		/// </summary>
		public int spritniteCreateCount
		{
			get;
			set;
		}
		/// <summary>
		/// Sublimations.
		/// </summary>
		public int sublimationCount
		{
			get;
			set;
		}
		/// <summary>
		/// Summons.
		/// </summary>
		public int setsunaSystemCount
		{
			get;
			set;
		}
		/// <summary>
		/// Counterattacks.
		/// </summary>
		public int counterCount
		{
			get;
			set;
		}
		/// <summary>
		/// Fish caught.
		/// </summary>
		public int fishingCount
		{
			get;
			set;
		}
		/// <summary>
		/// Successes at shining points.
		/// </summary>
		public int shiningPointCount
		{
			get;
			set;
		}
		/// <summary>
		/// Things made with artifacts.
		/// </summary>
		public int artifactCreateCount
		{
			get;
			set;
		}
		/// <summary>
		/// Uses of the machinery menu.
		/// </summary>
		public int machineryMenuCount
		{
			get;
			set;
		}
		/// <summary>
		/// Food eaten.
		/// </summary>
		public int foodCount
		{
			get;
			set;
		}
		/// <summary>
		/// Enemies defeated by scan.
		/// </summary>
		public int scanKillCount
		{
			get;
			set;
		}
		/// <summary>
		/// Money paid at shops.
		/// </summary>
		public int shopBuyMoney
		{
			get;
			set;
		}
		/// <summary>
		/// Money received at shops.
		/// </summary>
		public int shopSellMoney
		{
			get;
			set;
		}

		/// <summary>
		/// The playable characters.
		/// </summary>
		public List<PlayerParameter> playerParameterList
		{
			get
			{
				return m_playerParameterList;
			}
		}

		/// <summary>
		/// Starts a new game from its data.
		/// </summary>
		protected override void Awake()
		{
			base.Awake();
			SaveDataNewGame newGame = Resources.Load<SaveDataNewGame>("SaveData/NewGame");
			m_config = newGame.m_config;
			m_playerParameterList = newGame.m_playerParameterList;
			m_subEventList = newGame.m_subEventList;
		}

		/// <summary>
		/// The event value of a numbered id; 0 when unset.
		/// </summary>
		public int GetEventValue(int id)
		{
			return GetEventValue(id.ToString());
		}

		/// <summary>
		/// The event value of an id as the data names it; 0 when unset.
		/// </summary>
		public int GetEventValue(string id)
		{
			int value;
			return m_eventValueDict.TryGetValue(id, out value) ? value : 0;
		}

		/// <summary>
		/// Sets the event value of a numbered id.
		/// </summary>
		public void SetEventValue(int id, int value)
		{
			m_eventValueDict[id.ToString()] = value;
		}

		/// <summary>
		/// Whether the id names a sub event.
		/// </summary>
		public bool IsSubEventFlag(string id)
		{
			return GetSubEvent(id) != null;
		}

		/// <summary>
		/// Whether the sub event is cleared.
		/// </summary>
		public bool IsSubEventClear(string id)
		{
			SubEvent subEvent = GetSubEvent(id);
			return subEvent != null && subEvent.m_state == SubEvent.State.Clear;
		}

		/// <summary>
		/// Whether the sub event is running.
		/// </summary>
		public bool IsSubEventRunning(string id)
		{
			SubEvent subEvent = GetSubEvent(id);
			return subEvent != null && subEvent.m_state == SubEvent.State.Running;
		}

		/// <summary>
		/// Sets how far the sub event has gone; an id that names no sub event is passed over.
		/// </summary>
		public void SetSubEventState(string id, SubEvent.State state)
		{
			SubEvent subEvent = GetSubEvent(id);
			if(subEvent != null)
			{
				subEvent.m_state = state;
			}
		}

		/// <summary>
		/// The sub event of the id, or null.
		/// </summary>
		private SubEvent GetSubEvent(string id)
		{
			return m_subEventList.Find(subEvent => subEvent.m_id == id);
		}

		/// <summary>
		/// Whether the id names an artifact.
		/// </summary>
		public bool IsArtifact(string id)
		{
			return SingletonMonoBehaviour<MasterDataManager>.instance.GetArtifactData(id) != null;
		}

		/// <summary>
		/// The lost points that have an artifact built on them.
		/// </summary>
		public List<LostPoint> GetEnableArtifactList()
		{
			return m_lostPointList.FindAll(lostPoint => lostPoint.m_artifactId.IsNullOrEmpty() == false);
		}

		/// <summary>
		/// Records the artifact built on the lost point, in place of any built there before.
		/// </summary>
		public void SetLostPointArtifact(string placementId, string artifactId)
		{
			LostPoint lostPoint = m_lostPointList.Find(point => point.m_placementId == placementId);
			if(lostPoint == null)
			{
				lostPoint = new LostPoint { m_placementId = placementId };
				m_lostPointList.Add(lostPoint);
			}
			lostPoint.m_artifactId = artifactId;
		}

		/// <summary>
		/// The record of a shop item, or null when it has none.
		/// </summary>
		public ShopItem GetShopItem(string itemId)
		{
			return m_shopItemList.Find(shopItem => shopItem.m_itemId == itemId);
		}

		/// <summary>
		/// Records that the shop has sold out its limited stock of the item.
		/// </summary>
		public void SetShopItemLimited(string itemId, string shopId)
		{
			ShopItem shopItem = GetShopItem(itemId);
			if(shopItem == null)
			{
				shopItem = new ShopItem { m_itemId = itemId };
				m_shopItemList.Add(shopItem);
			}
			if(shopItem.IsLimited(shopId) == false)
			{
				shopItem.m_limitedShopIdList.Add(shopId);
			}
		}

		/// <summary>
		/// Moves to the next machinery state, after the last back to the first.
		/// </summary>
		public void IncrementMachineryState()
		{
			machineryState = (MachineryState)(((int)machineryState + 1) % Enum.GetValues(typeof(MachineryState)).Length);
		}

		/// <summary>
		/// Sets the machinery state.
		/// </summary>
		public void SetMachineryState(MachineryState state)
		{
			machineryState = state;
		}

		/// <summary>
		/// The playable character of the id, or null.
		/// </summary>
		public PlayerParameter GetPlayerParameter(string characterId)
		{
			return m_playerParameterList.Find(parameter => parameter.characterId == characterId);
		}

		/// <summary>
		/// Records that the party has been in the area.
		/// </summary>
		public void SetAreaIn(int areaId)
		{
			m_areaInSet.Add(areaId);
		}

		/// <summary>
		/// Records that the party has been on the floor.
		/// </summary>
		public void SetFloorIn(string sceneName)
		{
			m_floorInSet.Add(GameManager.GetPlacementSceneName(sceneName));
		}

		/// <summary>
		/// Sets the food eaten and how many times its effect works.
		/// </summary>
		public void SetFoodItemId(string itemId, int effectCount)
		{
			m_foodItemId = itemId;
			m_foodEffectCount = effectCount;
		}

		/// <summary>
		/// The food eaten; empty when none works.
		/// </summary>
		public string GetFoodItemId()
		{
			return m_foodItemId;
		}

		/// <summary>
		/// Uses one of the food's effects; the food is gone when they run out.
		/// </summary>
		public void SubFoodEffectCount()
		{
			if(m_foodItemId.IsNullOrEmpty() == true)
			{
				return;
			}
			m_foodEffectCount--;
			if(m_foodEffectCount <= 0)
			{
				m_foodItemId = String.Empty;
				m_foodEffectCount = 0;
			}
		}

		/// <summary>
		/// The game settings.
		/// </summary>
		public Config GetConfig()
		{
			return m_config;
		}

		/// <summary>
		/// Whether the original command has been used.
		/// </summary>
		public bool IsOriginalCommandUsed(string id)
		{
			return m_originalCommandUsedSet.Contains(id);
		}

		/// <summary>
		/// Records that the original command has been used.
		/// </summary>
		public void SetOriginalCommandUsed(string id)
		{
			m_originalCommandUsedSet.Add(id);
		}

		/// <summary>
		/// Number of item boxes opened.
		/// </summary>
		public int GetItemBoxCollectionCount()
		{
			return m_itemBoxSet.Count;
		}

		/// <summary>
		/// Records that the item box is opened; a box counts once.
		/// </summary>
		public void SetItemBoxOpen(string id)
		{
			m_itemBoxSet.Add(id);
		}

		/// <summary>
		/// A tutorial value; 0 when unset.
		/// </summary>
		public int GetTutorialValue(int id)
		{
			int value;
			return m_tutorialValueDict.TryGetValue(id, out value) ? value : 0;
		}

		/// <summary>
		/// Sets a tutorial value.
		/// </summary>
		public void SetTutorialValue(int id, int value)
		{
			m_tutorialValueDict[id] = value;
		}
	}
}
