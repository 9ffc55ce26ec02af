using System;
using System.Collections.Generic;
using UnityEngine;

namespace Garveto
{
	/// <summary>
	/// Decides which counts and foods open which achievement. The platform's trophy service is not
	/// rebuilt: the achievements opened are kept here.
	/// </summary>
	public class AchievementManager : SingletonMonoBehaviour<AchievementManager>
	{
		/// <summary>
		/// The counts that open achievements.
		/// </summary>
		public enum CountType
		{
			BattleMoveDistance,
			Money,
			MachineryKillCount,
			SetsunaKillCount,
			MaxHitCount,
			SimultaneousAttackCount,
			MaxDamage_01,
			MaxDamage_02,
			WeakAttackCount,
			CriticalCount,
			AvoidCount,
			SpritniteCreateCount,
			SublimationCount,
			TotalSetsunaSystemCount,
			FishingCount,
			ShiningPointCount,
			ArtifactCreateCount,
			FoodCount,
			ScanKillCount,
			BuyMoney,
			SellMoney,
		}

		public const string ITEM_ID_FOOD_01 = "IC_0101";
		public const string ITEM_ID_FOOD_02 = "IC_0102";
		public const string ITEM_ID_FOOD_03 = "IC_0103";

		private const string ACHIEVEMENT_ORIGINAL_COMMAND = "ACH_ORIGINAL_COMMAND";

		/// <summary>
		/// The count at which each count type's achievement opens.
		/// </summary>
		private static readonly Dictionary<CountType, int> COUNT_THRESHOLD = new Dictionary<CountType, int>
		{
			{ CountType.BattleMoveDistance, 10000 },
			{ CountType.Money, 1000000 },
			{ CountType.MachineryKillCount, 100 },
			{ CountType.SetsunaKillCount, 100 },
			{ CountType.MaxHitCount, 10 },
			{ CountType.SimultaneousAttackCount, 3 },
			{ CountType.MaxDamage_01, 9999 },
			{ CountType.MaxDamage_02, 99999 },
			{ CountType.WeakAttackCount, 100 },
			{ CountType.CriticalCount, 100 },
			{ CountType.AvoidCount, 100 },
			{ CountType.SpritniteCreateCount, 100 },
			{ CountType.SublimationCount, 10 },
			{ CountType.TotalSetsunaSystemCount, 100 },
			{ CountType.FishingCount, 10 },
			{ CountType.ShiningPointCount, 50 },
			{ CountType.ArtifactCreateCount, 10 },
			{ CountType.FoodCount, 30 },
			{ CountType.ScanKillCount, 50 },
			{ CountType.BuyMoney, 100000 },
			{ CountType.SellMoney, 100000 },
		};

		private HashSet<string> m_openedSet = new HashSet<string>();
		private bool m_isInitialized;

		/// <summary>
		/// Ready once the manager has started.
		/// </summary>
		public static bool isInitialized
		{
			get
			{
				return instance != null && instance.m_isInitialized;
			}
		}

		/// <summary>
		/// The platform's service is ready once the game starts.
		/// </summary>
		private void Start()
		{
			m_isInitialized = true;
		}

		/// <summary>
		/// Whether the achievement has been opened.
		/// </summary>
		public bool IsOpened(string achievementId)
		{
			return m_openedSet.Contains(achievementId);
		}

		/// <summary>
		/// Opens the count type's achievement once the count reaches its threshold.
		/// </summary>
		public void OpenCount(CountType countType, int count)
		{
			if(count >= COUNT_THRESHOLD[countType])
			{
				m_openedSet.Add("ACH_" + countType);
			}
		}

		/// <summary>
		/// Opens the achievement of an achievement food, calling onOpen with its id.
		/// </summary>
		public void OpenFood(string itemId, Action<string> onOpen)
		{
			if(itemId != ITEM_ID_FOOD_01 && itemId != ITEM_ID_FOOD_02 && itemId != ITEM_ID_FOOD_03)
			{
				return;
			}
			m_openedSet.Add("ACH_FOOD_" + itemId);
			if(onOpen != null)
			{
				onOpen(itemId);
			}
		}

		/// <summary>
		/// Opens the achievement of using an original command.
		/// </summary>
		public void OpenOriginalCommandUse()
		{
			m_openedSet.Add(ACHIEVEMENT_ORIGINAL_COMMAND);
		}
	}
}
