/*
 * Tests GameManager's bookkeeping over save data: frame timing and per-frame caches, the in-game
 * clock and time zones, scene changes and floor lookup, area ids, shop lineups, feature gates
 * keyed by event values and artifacts, food buffs, default BGM, records and achievements,
 * difficulty scaling and the minimap. Most checks set state through TestScene.save and read it
 * back through a GameManager query. The order of calls matters, because some values are recomputed
 * only on the next TestScene.Frame, or after SetActiveFloorData or TestScene.Switch. Lineup and
 * Clock turn results into simple values for comparison.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garveto;
using Garveto.Example;
using UnityEngine;
using Xunit;

namespace Garveto.Tests
{
	public class GameManagerTests
	{
		private static List<string> Lineup(string shopId = "SH_0001")
		{
			// ConvertAll would throw on the null returned for an unknown shop, so that case is
			// checked with GetShopLineup directly.
			return TestScene.gm.GetShopLineup(shopId, ItemCategory.Consumption).ConvertAll(param => param.m_itemId);
		}

		/// <summary>
		/// The clock to the second.
		/// </summary>
		private static TimeSpan Clock()
		{
			// Rounding to whole seconds removes float error from turning game time into a clock
			// time.
			return TimeSpan.FromSeconds(Math.Round(TestScene.gm.GetWTimeSpan().TotalSeconds));
		}

		[Fact]
		public void FrameCountsWholeSecondsAndRefreshesTheRendererListenerAndCaches()
		{
			// FieldScene.Load runs no frame, so GameManager reports itself initialized only after
			// the first one.
			FieldScene scene = FieldScene.Load(FieldScene.DEFAULT_SCENE);
			Assert.False(GameManager.isInitialized);
			Assert.Equal(Application.platform, TestScene.gm.runtimePlatform);
			Assert.Same(TestScene.gm.gameObject.GetComponent<ScreenColorController>(), TestScene.gm.screenColorController);
			TestScene.Frame();
			Assert.True(GameManager.isInitialized);
			for(int i=0; i<4; ++i)
			{
				TestScene.Frame();
			}
			// Five frames of 0.25 s make 1.25 s, and playTime counts the one whole second.
			Assert.Equal(1, TestScene.gm.playTime);
			// Setting Unity's time scale to 0 makes deltaTime zero, while unscaledDeltaTime keeps
			// the full 0.25 s.
			Time.timeScale = 0;
			TestScene.Frame();
			Assert.Equal(0, TestScene.gm.deltaTime);
			Assert.Equal(0.25f, TestScene.gm.unscaledDeltaTime);
			TestScene.gm.timeScale = 1;
			TestScene.gm.SetWTimeZone(WTimeZone.Evening_Night);
			TestScene.Frame();
			// The render time zone and the listener position are both copied on the frame.
			Assert.Equal(WTimeZone.Evening_Night, RenderManager.timeZone);
			TestScene.Near(scene.mainCamera.transform.position, SingletonMonoBehaviour<SoundManager>.instance.listenerPosition);

			Assert.False(TestScene.gm.weaponSpecialEffectEnable);
			TestScene.save.SetLostPointArtifact("LP_0003", "AF_0003");
			// Artifact effect flags are cached: placing the artifact changes nothing until the
			// next frame refreshes them.
			Assert.False(TestScene.gm.weaponSpecialEffectEnable);
			TestScene.Frame();
			Assert.True(TestScene.gm.weaponSpecialEffectEnable);
			Assert.False(TestScene.gm.guardSpecialEffectEnable);
			Assert.False(TestScene.gm.moveSpeedUpEnable);
			TestScene.save.SetLostPointArtifact("LP_0001", "AF_0004");
			TestScene.save.SetLostPointArtifact("LP_0002", "AF_0005");
			TestScene.Frame();
			Assert.True(TestScene.gm.guardSpecialEffectEnable && TestScene.gm.moveSpeedUpEnable);

			SingletonMonoBehaviour<PlacementManager>.instance.npcCreatingCount = 2;
			SingletonMonoBehaviour<GenerateSystemManager>.instance.creatingCount = 1;
			// creatingCount adds the two managers' counts: 2 + 1 = 3.
			Assert.Equal(3, TestScene.gm.creatingCount);
		}

		[Fact]
		public void TimeOfDayZonesAndClock()
		{
			TestScene.Load();
			GameManager gm = TestScene.gm;
			foreach(WTimeZone zone in Enum.GetValues(typeof(WTimeZone)))
			{
				gm.SetWTimeZone(zone);
				Assert.Equal(zone, gm.GetWTimeZone());
				Assert.Equal(zone, RenderManager.timeZone);
			}
			gm.SetWTimeZone(WTimeZone.Night);
			// Setting a zone moves the clock to that zone's start, here game time 160, which reads
			// 20:00.
			Assert.Equal(160.0f, TestScene.save.gameTime);
			Assert.Equal(new TimeSpan(20, 0, 0), Clock());
			// A quarter and three quarters through Night: the clock runs on past midnight.
			TestScene.save.gameTime = 175.0f;
			// Night runs at 7.5 game units per hour. 175 is 15 units in, two hours, so 22:00; 205
			// is 45 units in, six hours, so it wraps to 02:00.
			Assert.Equal(new TimeSpan(22, 0, 0), Clock());
			TestScene.save.gameTime = 205.0f;
			Assert.Equal(new TimeSpan(2, 0, 0), Clock());
			TestScene.save.gameTime = 130.0f;
			// Before Night the rate differs: 130 is 30 units earlier and reads three hours
			// earlier, 17:00.
			Assert.Equal(new TimeSpan(17, 0, 0), Clock());
			Assert.Equal(FTimeZone.Noon, gm.GetFTimeZone());
			gm.SetFTimeZone(FTimeZone.Night);
			Assert.Equal(WTimeZone.Night, gm.GetWTimeZone());
			// Both early-morning zones map to the two-value zone by their suffix, Night or Noon.
			gm.SetWTimeZone(WTimeZone.Early_Morning_Night);
			Assert.Equal(FTimeZone.Night, gm.GetFTimeZone());
			gm.SetWTimeZone(WTimeZone.Early_Morning_Noon);
			Assert.Equal(FTimeZone.Noon, gm.GetFTimeZone());
			// Early_Morning_Noon starts at 230 on the 240-unit day.
			Assert.Equal(230.0f / 240.0f, gm.GetGameTimeNormal());
			TestScene.Frame();
			gm.ForwardGameTime();
			// ForwardGameTime adds the last frame's 0.25.
			Assert.Equal(230.25f, TestScene.save.gameTime);
			// While event value 2000 is set, game time does not move.
			TestScene.save.SetEventValue(2000, 1);
			gm.ForwardGameTime();
			Assert.Equal(230.25f, TestScene.save.gameTime);
			TestScene.save.SetEventValue(2000, 0);
			TestScene.save.gameTime = 239.75f;
			// 239.75 + 0.25 reaches 240 and wraps to 0: Noon, 08:00.
			gm.ForwardGameTime();
			Assert.Equal(0.0f, gm.GetGameTimeNormal());
			Assert.Equal(WTimeZone.Noon, gm.GetWTimeZone());
			Assert.Equal(new TimeSpan(8, 0, 0), Clock());
		}

		[Fact]
		public void SceneChangeResolvesTheNameAndJumpsToTheDestinationOnce()
		{
			FieldScene scene = TestScene.Load();
			GameManager gm = TestScene.gm;
			FieldCharacter character = TestScene.Character(new PlayerParameter { m_characterId = "CP_0001" });
			SingletonMonoBehaviour<FieldPartyManager>.instance.controlCharacter = character;
			gm.SetWTimeZone(WTimeZone.Night);
			gm.ChangeScene("ma_0201_01", "PC_0001");
			// IsChangeScene is consumed when read, so it answers true once and then false.
			Assert.True(gm.IsChangeScene());
			Assert.False(gm.IsChangeScene());
			TestScene.Frame();
			// The requested base name gets the suffix of the current time zone, _N for Night.
			Assert.Equal("ma_0201_01_N", SceneChangeManager.currentSceneName);
			TestScene.Frame();
			// The destination is applied on the frame after the load. It moves the controlled
			// character, sets the area, and clears the stored destination.
			TestScene.Near(new Vector3(10, 0, 5), character.transform.position);
			Assert.Equal(2, gm.activeFloorData.m_areaId);
			Assert.Null(gm.GetMapJumpDestinationData());

			gm.ChangeScene("mw_0001_01", SceneChangeManager.Scene.Main);
			Assert.True(gm.IsChangeScene());
			TestScene.Frame();
			Assert.True(SceneChangeManager.isWorldMap);
			// GetSceneName adds a suffix to a bare area name, leaves a name that already has one,
			// and leaves mx names as they are.
			Assert.Equal("ma_0102_01_A", gm.GetSceneName("ma_0102_01"));
			Assert.Equal("ma_0101_01_D", gm.GetSceneName("ma_0101_01_D"));
			Assert.Equal("mx_0001", gm.GetSceneName("mx_0001"));
			// GetPlacementSceneName removes the suffix from area names but returns the mw name
			// unchanged.
			Assert.Equal("ma_0101_01", GameManager.GetPlacementSceneName("ma_0101_01_N"));
			Assert.Equal("mw_0001_D", GameManager.GetPlacementSceneName("mw_0001_D"));
		}

		[Fact]
		public void ActiveFloorFollowsProgressAndFlagsAndSetsTheCamera()
		{
			TestScene.Load();
			GameManager gm = TestScene.gm;
			MainCameraManager camera = SingletonMonoBehaviour<MainCameraManager>.instance;
			// At progress 0 the floor row with minimum 0 is chosen, giving ground GR_0001, angle
			// (45,30,0) and Default machinery.
			gm.SetActiveFloorData("ma_0101_01_D");
			Assert.Equal(0, gm.activeFloorData.m_minProgress);
			Assert.Equal("GR_0001", gm.activeGroundData.m_id);
			TestScene.Near(new Vector3(45, 30, 0), camera.cameraAngle);
			Assert.Equal(MachineryState.Default, TestScene.save.machineryState);

			TestScene.save.scenarioProgress = 200000;
			// At progress 200000 the row with that minimum wins, and it switches machinery to
			// Boarding and the angle to (40,30,0).
			gm.SetActiveFloorData("ma_0101_01_D");
			Assert.Equal(200000, gm.activeFloorData.m_minProgress);
			Assert.Equal(MachineryState.Boarding, TestScene.save.machineryState);
			TestScene.Near(new Vector3(40, 30, 0), camera.cameraAngle);
			for(int i=0; i<3; ++i)
			{
				TestScene.Frame();
			}
			// The floor's fog is applied only after a few frames.
			Assert.Equal("FOG_CAVE", RenderUtility.fogParameterName);

			gm.SetActiveFloorData("ma_0201_01_D");
			// This floor has no row for the current progress, so both the floor and the ground are
			// cleared.
			Assert.Null(gm.activeFloorData);
			Assert.Null(gm.activeGroundData);
			gm.SetActiveFloorData("ma_0102_01_A");
			Assert.Null(gm.activeFloorData);
			TestScene.save.SetEventValue(2040, 1);
			// ma_0102_01_A has a row only while event value 2040 is set.
			gm.SetActiveFloorData("ma_0102_01_A");
			Assert.Equal("GR_0002", gm.activeGroundData.m_id);
			TestScene.Near(new Vector3(0, 1, 0), camera.traceOffset);
		}

		[Fact]
		public void AreaIdAnnouncesAChangeAndFollowsTheFloorOffTheWorldMap()
		{
			FieldScene scene = TestScene.Load();
			GameManager gm = TestScene.gm;
			UiAnnounceWindow announce = SingletonMonoBehaviour<UiManager>.instance.uiAnnounceWindow;
			// A changed area id opens the announce window for one frame. Setting the same id again
			// does not reopen it.
			gm.SetAreaId(3);
			Assert.True(announce.showing);
			TestScene.Frame();
			Assert.False(announce.showing);
			gm.SetAreaId(3);
			Assert.False(announce.showing);
			Assert.Equal(3, gm.GetAreaId());
			gm.SetActiveFloorData("ma_0101_01_D");
			// Setting a floor takes the area id from that floor's row.
			Assert.Equal(1, gm.GetAreaId());
			gm.ClearAreaId();
			// After ClearAreaId, the world map reports area 0.
			TestScene.Switch("mw_0001_01");
			Assert.Equal(0, gm.GetAreaId());
		}

		[Fact]
		public void MoonAreaNeedsItsProgressOrEventValue()
		{
			TestScene.Load("ma_0403_01_N");
			Assert.False(TestScene.gm.IsMoonAreaId());
			TestScene.save.scenarioProgress = 430265;
			// Progress 430265 opens the moon area for ma_0403_01_N, and camp memory stays off
			// there.
			Assert.True(TestScene.gm.IsMoonAreaId());
			Assert.False(TestScene.gm.IsEnableCampMemory());
			TestScene.Load("ma_0404_01_D");
			// ma_0404_01_D is opened by event value 2047 instead.
			TestScene.save.SetEventValue(2047, 1);
			Assert.True(TestScene.gm.IsMoonAreaId());
		}

		[Fact]
		public void ShopLineupFiltersByTimeZoneProgressAndFlags()
		{
			TestScene.Load();
			Assert.Equal(new[] { "IC_0001", "IC_0002", "IC_0008", "IC_0009" }, Lineup());
			// An unknown shop gives null, while a known shop with nothing to sell gives an empty
			// list.
			Assert.Null(TestScene.gm.GetShopLineup("SH_9999", ItemCategory.Consumption));
			Assert.Empty(TestScene.gm.GetShopLineup("SH_0002", ItemCategory.Consumption));
			TestScene.gm.SetWTimeZone(WTimeZone.Night);
			// At Night, IC_0003 replaces IC_0002.
			Assert.Equal(new[] { "IC_0001", "IC_0003", "IC_0008", "IC_0009" }, Lineup());
			TestScene.gm.SetWTimeZone(WTimeZone.Noon);
			TestScene.save.scenarioProgress = 150000;
			TestScene.save.SetEventValue(2021, 1);
			TestScene.save.SetEventValue(2022, 1);
			TestScene.save.SetLostPointArtifact("LP_0001", "AF_0001");
			TestScene.save.SetSubEventState("SE_0001", SaveDataManager.SubEvent.State.Clear);
			TestScene.save.SetShopItemLimited("IC_0009", "SH_0001");
			// With these flags, artifacts, sub-event and limited marks set, IC_0004 to IC_0007
			// appear and IC_0008 and IC_0009 drop out.
			Assert.Equal(new[] { "IC_0001", "IC_0002", "IC_0004", "IC_0005", "IC_0006", "IC_0007" }, Lineup());
		}

		[Fact]
		public void ShopAndCampFlagsFollowTheirEventValues()
		{
			TestScene.Load();
			GameManager gm = TestScene.gm;
			Assert.False(gm.IsEnableShopStrengthening() || gm.IsEnableShopSpecialEffect() || gm.IsEnableShopMenuRestNight() || gm.IsReleaseCampMemory());
			Assert.True(gm.IsEnableCampParty() && gm.IsEnableCampRecord() && gm.IsEnableCampConfig());
			foreach(int id in new[] { 2020, 1950, 2013, 2012, 2009 })
			{
				TestScene.save.SetEventValue(id, 1);
			}
			// These five event values open the shop and camp features and, in the same step, close
			// party access.
			Assert.True(gm.IsEnableShopStrengthening() && gm.IsEnableShopSpecialEffect() && gm.IsEnableShopMenuRestNight() && gm.IsReleaseCampMemory());
			Assert.False(gm.IsEnableCampParty());
			Assert.False(gm.IsEnableCamp());
			FieldCharacter character = TestScene.Character(new PlayerParameter { m_characterId = "CP_0001" });
			SingletonMonoBehaviour<FieldPartyManager>.instance.controlCharacter = character;
			// Camp also needs a controlled character, and it closes again while that character is
			// falling.
			Assert.True(gm.IsEnableCamp());
			character.isFalling = true;
			Assert.False(gm.IsEnableCamp());
		}

		[Fact]
		public void FloorPassivesAndBuildCountFollowTheLostPointsAreas()
		{
			TestScene.Load();
			GameManager gm = TestScene.gm;
			TestScene.save.SetLostPointArtifact("LP_0001", "AF_0001");
			TestScene.save.SetLostPointArtifact("LP_0002", "AF_0002");
			TestScene.save.SetLostPointArtifact("LP_0003", "AF_0003");
			TestScene.save.SetLostPointArtifact("LP_9999", "AF_0001");
			// Lost-point artifacts add no passives until a floor sets the area.
			Assert.Empty(gm.GetFloorPassiveIdList());
			Assert.Equal(0, gm.GetArtifactBuildNum("AF_0002"));
			gm.SetActiveFloorData("ma_0101_01_D");
			Assert.Equal(new[] { "FP_0001", "FP_0003" }, gm.GetFloorPassiveIdList());
			Assert.Equal(new[] { "FP_0101", "FP_0103" }, gm.GetFloorPassiveIdListForOriginal03());
			// On area 1, AF_0001 counts once even though LP_0009999 is not counted; only LP_0001
			// and LP_0003 supply passives there.
			Assert.Equal(1, gm.GetArtifactBuildNum("AF_0001"));
			Assert.Equal(0, gm.GetArtifactBuildNum("AF_0002"));
			Assert.Equal(0, gm.GetArtifactBuildNum("AF_9999"));
			gm.SetAreaId(2);
			TestScene.Switch("mw_0001_01");
			// On the world map with area 2 set, all three passives apply and AF_0002 is counted.
			Assert.Equal(new[] { "FP_0001", "FP_0002", "FP_0003" }, gm.GetFloorPassiveIdList());
			Assert.Equal(1, gm.GetArtifactBuildNum("AF_0002"));
			TestScene.save.SetEventValue(2011, 1);
			// Event value 2011 empties the Original03 list.
			Assert.Empty(gm.GetFloorPassiveIdListForOriginal03());
			TestScene.Switch("mc_0001_01");
			TestScene.save.SetEventValue(2011, 0);
			// The mc scene gives no passives.
			Assert.Empty(gm.GetFloorPassiveIdList());

			Assert.Equal(1, gm.GetFloorPassiveListNumber());
			TestScene.save.SetEventValue(504, 1);
			TestScene.save.SetEventValue(519, 1);
			// Two event values raise the list number from 1 to 3.
			Assert.Equal(3, gm.GetFloorPassiveListNumber());
		}

		[Fact]
		public void SaveQuickSaveAndGameOverConditions()
		{
			TestScene.Load();
			GameManager gm = TestScene.gm;
			FieldGimmickManager gimmick = SingletonMonoBehaviour<FieldGimmickManager>.instance;
			EventManager events = SingletonMonoBehaviour<EventManager>.instance;
			Assert.False(gm.IsEnableSave());
			gimmick.isSavePointEnter = true;
			Assert.True(gm.IsEnableSave());
			Assert.True(gm.IsEnableQuickSave());
			// Standing on a panel, event value 2015, and an active count limit each block quick
			// save.
			gimmick.isPanelHit = true;
			Assert.False(gm.IsEnableQuickSave());
			gimmick.isPanelHit = false;
			TestScene.save.SetEventValue(2015, 1);
			Assert.False(gm.IsEnableQuickSave());
			TestScene.save.SetEventValue(2015, 0);
			events.countLimitParam = new EventManager.LimitParam { m_value = 2 };
			Assert.True(gm.IsLimitEvent());
			Assert.False(gm.IsEnableQuickSave());
			Assert.False(gm.IsGameOver());
			events.countLimitParam.m_value = 0;
			// Game over comes when the count limit reaches 0.
			Assert.True(gm.IsGameOver());
			TestScene.Switch("mw_0001_01");
			gimmick.isSavePointEnter = false;
			// On the world map, saving is allowed without a save point.
			Assert.True(gm.IsEnableSave());
		}

		[Fact]
		public void ShipAndAirshipNeedTheWorldMapAndTheirFlags()
		{
			TestScene.Load();
			GameManager gm = TestScene.gm;
			foreach(int id in new[] { 2001, 2002, 2004 })
			{
				TestScene.save.SetEventValue(id, 1);
			}
			TestScene.save.SetLostPointArtifact("LP_0001", "AF_0001");
			// Away from the world map, ship and airship stay off even with their flags set.
			Assert.False(gm.IsEnableShip() || gm.IsEnableAirshipCall() || gm.IsEnableAirshipMoon());
			Assert.Equal("Airship", gm.GetAirshipName());
			gm.SetAirshipName("Dawn");
			Assert.Equal("Dawn", gm.GetAirshipName());
			Assert.Equal("ASP_0001", gm.GetAirshipGimmickId());
			TestScene.save.SetEventValue(2003, 1);
			// Event value 2003 changes the airship gimmick id.
			Assert.Equal("ASP_0002", gm.GetAirshipGimmickId());
			TestScene.Switch("mw_0001_01");
			Assert.True(gm.IsEnableShip() && gm.IsEnableAirshipMoon());
			SingletonMonoBehaviour<FieldGimmickManager>.instance.airShip = TestScene.Character(new CharacterParameter());
			// Calling the airship also needs an airship object and the AF_0006 artifact.
			Assert.False(gm.IsEnableAirshipCall());
			TestScene.save.SetLostPointArtifact("LP_0002", "AF_0006");
			Assert.True(gm.IsEnableAirshipCall());
			TestScene.save.SetEventValue(2004, 0);
			TestScene.save.SetEventValue(2001, 0);
			Assert.False(gm.IsEnableShip() || gm.IsEnableAirshipMoon());
			// On mw_0002_01 the ship stays off even with event value 2001 set, and the zone reads
			// Night.
			TestScene.Switch("mw_0002_01");
			TestScene.save.SetEventValue(2001, 1);
			Assert.False(gm.IsEnableShip());
			Assert.Equal(WTimeZone.Night, gm.GetWTimeZone());
		}

		[Fact]
		public void FoodSetsItsAchievementValueAndBuffsUntilItsCountRunsOut()
		{
			TestScene.Load();
			GameManager gm = TestScene.gm;
			// With the buff on and a count of 2, every player gets the three buffs and event value
			// 2016 is set. The next two SubFoodEffectCount calls clear the food id and the buffs.
			gm.SetFoodItemId("IC_0101", true, 2);
			Assert.Equal(1, TestScene.save.GetEventValue(2016));
			Assert.Equal(0, TestScene.save.GetEventValue(2017));
			foreach(PlayerParameter player in TestScene.save.playerParameterList)
			{
				Assert.Equal(new[] { "Attack", "Defense", "Speed" }, player.foodBuff.paramList.Select(param => param.m_parameterType));
				Assert.True(player.isFoodBuffArtifactCorrect);
			}
			gm.SubFoodEffectCount();
			Assert.Equal("IC_0101", gm.GetFoodItemId());
			Assert.NotNull(TestScene.save.playerParameterList[0].foodBuff);
			gm.SubFoodEffectCount();
			Assert.Equal(string.Empty, gm.GetFoodItemId());
			Assert.Null(TestScene.save.playerParameterList[0].foodBuff);

			// Without the extra arguments no buff is applied, but event value 2018 is still set.
			gm.SetFoodItemId("IC_0103");
			Assert.Equal("IC_0103", gm.GetFoodItemId());
			Assert.Equal(1, TestScene.save.GetEventValue(2018));
			Assert.Null(TestScene.save.playerParameterList[0].foodBuff);
			// Neither of these ids replaces the current food.
			gm.SetFoodItemId("IW_0001");
			gm.SetFoodItemId("IC_0404");
			Assert.Equal("IC_0103", gm.GetFoodItemId());
		}

		[Fact]
		public void DefaultBgmFollowsTheFloorAndTimeZone()
		{
			TestScene.Load();
			GameManager gm = TestScene.gm;
			Assert.Equal("BGM_022", gm.GetDefaultFieldBgmId());
			Assert.Equal(string.Empty, gm.GetDefaultFieldEnvironmentBgmId());
			gm.SetActiveFloorData("ma_0101_01_D");
			// Setting a floor changes the BGM, and Night gives the floor's second track.
			Assert.Equal("BGM_101", gm.GetDefaultFieldBgmId());
			Assert.Equal("ENV_001", gm.GetDefaultFieldEnvironmentBgmId());
			gm.SetWTimeZone(WTimeZone.Night);
			Assert.Equal("BGM_102", gm.GetDefaultFieldBgmId());
			TestScene.save.scenarioProgress = 200000;
			gm.SetActiveFloorData("ma_0101_01_D");
			// At this progress the floor has no row, so the BGM falls back to BGM_022.
			Assert.Equal("BGM_022", gm.GetDefaultFieldBgmId());
			TestScene.Switch("mw_0001_01");
			Assert.Equal("BGM_012", gm.GetDefaultFieldBgmId());
			Assert.True(gm.IsAutoStopEnvironmentBgm());
			TestScene.save.SetEventValue(2010, 1);
			// Event value 2010 turns off the automatic stop of environment BGM.
			Assert.False(gm.IsAutoStopEnvironmentBgm());
			Assert.False(gm.IsDisableSignalSe());
			gm.SetDisableSignalSe(true);
			Assert.True(gm.IsDisableSignalSe());
		}

		[Fact]
		public void RecordsStartAtTheProgressGateAndOpenAchievements()
		{
			TestScene.Load();
			GameManager gm = TestScene.gm;
			AchievementManager achievements = SingletonMonoBehaviour<AchievementManager>.instance;
			gm.AddFishingCount();
			gm.AddMoney(100);
			gm.AddFieldMoveDistance(5);
			// Before progress reaches 110000 these records stay at 0. Money and the recovery
			// distance still change.
			Assert.Equal(0, gm.GetFishingCount());
			Assert.Equal(100, TestScene.save.money);
			Assert.Equal(0, gm.GetTotalMoney());
			Assert.Equal(5, TestScene.save.recoveryHpMoveDistance);
			Assert.Equal(0, gm.GetFieldMoveDistance());
			TestScene.save.scenarioProgress = 110000;
			for(int i=0; i<10; ++i)
			{
				Assert.False(achievements.IsOpened("ACH_FishingCount"));
				gm.AddFishingCount();
			}
			// The achievement opens on the tenth counted catch.
			Assert.True(achievements.IsOpened("ACH_FishingCount"));
			gm.AddMoney(-30);
			Assert.Equal(70, TestScene.save.money);
			// Spending does not add to total money.
			Assert.Equal(0, gm.GetTotalMoney());
			gm.AddFieldMoveDistance(5);
			Assert.Equal(0, gm.GetFieldMoveDistance());
			gm.AddFieldMoveDistance(5);
			// The reported distance reads 0 after 5 units and 0.01 after 10.
			Assert.Equal(0.01f, gm.GetFieldMoveDistance(), 5);
			gm.SetMaxDamage(99999);
			Assert.True(achievements.IsOpened("ACH_MaxDamage_01") && achievements.IsOpened("ACH_MaxDamage_02"));
			TestScene.save.SetEventValue(2019, 1);
			gm.AddBattleCount();
			gm.AddBattleCount();
			Assert.Equal(2, gm.GetBattleCount());
			// Counting a battle clears event value 2019.
			Assert.Equal(0, TestScene.save.GetEventValue(2019));
			gm.SetOriginalCommandUsed("OC_0001");
			Assert.True(gm.IsOriginalCommandUsed("OC_0001"));
			Assert.True(achievements.IsOpened("ACH_ORIGINAL_COMMAND"));
			Assert.Equal(0.0f, gm.GetItemBoxCollectionRate());
			TestScene.save.SetItemBoxOpen("IB_0001");
			TestScene.save.SetItemBoxOpen("IB_0001");
			// Opening the same box twice counts once, so the rate reaches 0.5 with one box opened.
			Assert.Equal(0.5f, gm.GetItemBoxCollectionRate());
		}

		[Fact]
		public void TutorialValuesAndDifficultyCorrections()
		{
			TestScene.Load();
			GameManager gm = TestScene.gm;
			gm.SetTutorialValue(EventValue.FIELD_SCAN_ENABLE, 4);
			Assert.Equal(4, gm.GetTutorialValue(EventValue.FIELD_SCAN_ENABLE));
			Assert.Equal(0, gm.GetTutorialValue(EventValue.FIELD_MOVE_SPEED_UP));
			// Tutorial values are kept apart from event values.
			Assert.Equal(0, TestScene.save.GetEventValue((int)EventValue.FIELD_SCAN_ENABLE));
			Assert.Equal(101, gm.GettDifficultyEnemyHitPoint(101));
			TestScene.save.GetConfig().m_difficulty = Difficulty.Easy;
			// The expected values match scaling then rounding up: 101 × 0.8 = 80.8 → 81, 11 × 1.2
			// = 13.2 → 14, and Hard's 101 × 1.2 = 121.2 → 122.
			Assert.Equal(81, gm.GettDifficultyEnemyHitPoint(101));
			Assert.Equal(81, gm.GetDifficultyEnemyStatus(101));
			Assert.Equal(3.0f, gm.GetDifficultyEnemyAtbSpeed(2.0f));
			Assert.Equal(14, gm.GetDifficultyExperience(11));
			Assert.Equal(14, gm.GetDifficultyMoney(11));
			Assert.Equal(1.2f, gm.GetDifficultyItemDropRate(1.0f), 5);
			TestScene.save.GetConfig().m_difficulty = Difficulty.Hard;
			Assert.Equal(122, gm.GettDifficultyEnemyHitPoint(101));
			Assert.Equal(1.5f, gm.GetDifficultyEnemyAtbSpeed(2.0f));
			Assert.Equal(11, gm.GetDifficultyExperience(11));
		}

		[Fact]
		public void LostReleaseAndMinimap()
		{
			TestScene.Load();
			GameManager gm = TestScene.gm;
			Assert.True(gm.IsEnableLostRelease());
			TestScene.save.SetLostPointArtifact("LP_0002", "AF_0002");
			Assert.False(gm.IsEnableMinimap());
			TestScene.Switch("mw_0001_01");
			// The minimap needs the world map with the LP_0002 artifact, and it is off on
			// mw_0002_01.
			Assert.True(gm.IsEnableMinimap());
			Assert.False(gm.isInputMinimapChange);
			// Button 7 changes the minimap.
			TestScene.Next(KeyCode.JoystickButton7);
			Assert.True(gm.isInputMinimapChange);
			TestScene.Switch("mw_0002_01");
			Assert.False(gm.IsEnableMinimap());
		}
	}
}
