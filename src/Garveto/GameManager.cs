/*
 * Acts as the scene-wide hub that gameplay, UI and field systems query for shared rules, and it
 * keeps little state of its own: most getters and setters read or write the SaveDataManager
 * singleton, and many checks combine save event values with artifact flags from
 * GenerateSystemManager. Each frame Update caches the frame's delta times, turns accumulated time
 * into whole play-time seconds, pushes the current time zone to RenderManager and marks the cached
 * artifact flags stale. Input checks turn a logical button into the player's configured physical
 * key before asking InputDeviceManager, so remapping works for every caller. Scene changes take
 * two steps: ChangeScene stores a pending target, then IsChangeScene starts the transition and
 * GetMapJumpDestinationData hands out the arrival point, each clearing its own pending value so it
 * fires once. Statistic counters only advance once scenario progress reaches the record threshold,
 * and most of them report their new total to AchievementManager.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Garveto
{
	/// <summary>
	/// Disallow multiple component
	/// </summary>
	[DisallowMultipleComponent]

	//============================================================
	// GameManager
	//============================================================
	public sealed class GameManager : SingletonMonoBehaviour<GameManager>
	{
		// Field
		private RuntimePlatform m_runtimePlatform;
		/// <summary>
		/// Fraction of a second left over between play-time ticks; Update adds each frame's scaled
		/// delta and removes 1.0 whenever it passes one second.
		/// </summary>
		private float m_playTimeCount;
		/// <summary>
		/// Mirror of the value last written to Unity's Time.timeScale through the timeScale
		/// property.
		/// </summary>
		private float m_timeScale;
		/// <summary>
		/// Buffer for converted field distance that has not yet reached the 0.01 flush threshold in
		/// AddFieldMoveDistance; it lives only here, not in save data.
		/// </summary>
		private float m_fieldMoveDistance;
		/// <summary>
		/// Area id last set by SetAreaId, or 0 after ClearAreaId; used as the current area whenever
		/// no floor row is active or the world map is shown.
		/// </summary>
		private int m_areaId;
		/// <summary>
		/// Set and read only through SetDisableSignalSe and IsDisableSignalSe; nothing else in this
		/// class reads it.
		/// </summary>
		private bool m_disableSignalSe;
		/// <summary>
		/// Pending target scene with its day/night suffix already resolved; an empty or null value
		/// means no change is pending, and IsChangeScene clears it after starting the change.
		/// </summary>
		private string m_changeSceneName;
		/// <summary>
		/// Placement collision id for the arrival point of a map jump; GetMapJumpDestinationData
		/// clears it after one read.
		/// </summary>
		private string m_destinationId;
		/// <summary>
		/// Exit type of the latest ChangeScene call; it is not cleared by IsChangeScene, so it
		/// stays readable after the transition starts.
		/// </summary>
		private ExcelDefine.MapJumpExitType m_mapJumpExitType;
		/// <summary>
		/// Scene slot handed to SceneChangeManager together with the name; the map-jump overload of
		/// ChangeScene always sets Main.
		/// </summary>
		private SceneChangeManager.Scene m_nextScene;
		/// <summary>
		/// Added to this GameObject in Awake and only exposed through a getter, so every caller
		/// shares one controller.
		/// </summary>
		private ScreenColorController m_screenColorController;
		/// <summary>
		/// Floor row chosen by SetActiveFloorData for the current scene and scenario progress; null
		/// when the scene has no matching row.
		/// </summary>
		private MstFloorData.Param m_activeFloorData;
		/// <summary>
		/// Ground row named by the active floor; cleared together with the floor at the start of
		/// SetActiveFloorData.
		/// </summary>
		private MstGroundData.Param m_activeGroundData;
		/// <summary>
		/// Cached artifact flag; refreshed on the first read after UpdateArtifactEnable marks it
		/// stale.
		/// </summary>
		private bool m_weaponSpecialEffectEnable;
		private bool m_guardSpecialEffectEnable;
		private bool m_moveSpeedUpEnable;

		// Property
		public static bool isInitialized
		{
			get
			{
				// Readiness depends only on the achievement and UI managers; GameManager's own
				// fields are not checked.
				if(AchievementManager.isInitialized == false || UiManager.isInitialized == false)
				{
					return false;
				}
				return true;
			}
		}
		/// <summary>
		/// Sums five in-progress creation counters: four from PlacementManager (general, NPC, enemy
		/// group, enemy) and one from GenerateSystemManager.
		/// </summary>
		public int creatingCount
		{
			get
			{
				int count = 0;

				count += SingletonMonoBehaviour<PlacementManager>.instance.creatingCount;
				count += SingletonMonoBehaviour<PlacementManager>.instance.npcCreatingCount;
				count += SingletonMonoBehaviour<PlacementManager>.instance.enemyGroupCreatingCount;
				count += SingletonMonoBehaviour<PlacementManager>.instance.enemyCreatingCount;
				count += SingletonMonoBehaviour<GenerateSystemManager>.instance.creatingCount;

				return count;
			}
		}
		/// <summary>
		/// Set once per frame from Time.deltaTime in Update, so every caller in a frame sees the
		/// same scaled value; it stays 0 until the first Update runs.
		/// </summary>
		public float deltaTime
		{
			get;
			private set;
		}
		/// <summary>
		/// Unscaled counterpart cached in the same Update step; not affected by timeScale.
		/// </summary>
		public float unscaledDeltaTime
		{
			get;
			private set;
		}
		/// <summary>
		/// Writes through to Unity's global Time.timeScale, but the getter returns the cached
		/// field, so a change made directly to Time.timeScale elsewhere is not reflected here.
		/// </summary>
		public float timeScale
		{
			get
			{
				return m_timeScale;
			}
			set
			{
				m_timeScale = value;
				Time.timeScale = m_timeScale;
			}
		}
		/// <summary>
		/// Plain reference slot; nothing in this class assigns or reads it.
		/// </summary>
		public GameObject gameRoot
		{
			get;
			set;
		}
		/// <summary>
		/// Initialised from Application.platform in Awake; the public setter lets other code
		/// override the detected platform.
		/// </summary>
		public RuntimePlatform runtimePlatform
		{
			get
			{
				return m_runtimePlatform;
			}
			set
			{
				m_runtimePlatform = value;
			}
		}
		public ExcelDefine.MapJumpExitType mapJumpExitType
		{
			get
			{
				return m_mapJumpExitType;
			}
		}
		/// <summary>
		/// Stored in save data rather than in this object, so it survives scene changes; Update
		/// adds at most one second per frame.
		/// </summary>
		public long playTime
		{
			get
			{
				return SingletonMonoBehaviour<SaveDataManager>.instance.playTime;
			}
			set
			{
				SingletonMonoBehaviour<SaveDataManager>.instance.playTime = value;
			}
		}
		public ScreenColorController screenColorController
		{
			get
			{
				return m_screenColorController;
			}
		}
		public MstFloorData.Param activeFloorData
		{
			get
			{
				return m_activeFloorData;
			}
		}
		public MstGroundData.Param activeGroundData
		{
			get
			{
				return m_activeGroundData;
			}
		}
		/// <summary>
		/// True when the key assigned to the Circle slot was pressed or the on-screen pad's action
		/// button was clicked; the pad is only queried when the key was not pressed.
		/// </summary>
		public bool isInputAction
		{
			get
			{
				bool input = false;
				if(IsInputButton(KeyConfig.Circle) == true)
				{
					input = true;
				}
				else if(SingletonMonoBehaviour<UiManager>.instance.uiVirtualPad.isBtnActionClicked == true)
				{
					input = true;
				}
				return input;
			}
		}
		/// <summary>
		/// Uses the repeat variant of Start, so it keeps reporting while the button is held, unlike
		/// isInputPause which uses the press check.
		/// </summary>
		public bool isInputEventForward
		{
			get
			{
				return IsRepeatButton(KeyConfig.Start);
			}
		}
		/// <summary>
		/// Reads the same Start press as isInputQuickSave, so both are true on the same frame and
		/// the caller's context decides which action runs.
		/// </summary>
		public bool isInputPause
		{
			get
			{
				return IsInputButton(KeyConfig.Start);
			}
		}
		/// <summary>
		/// Triangle key or the pad's camp button; same pattern as isInputAction.
		/// </summary>
		public bool isInputCamp
		{
			get
			{
				bool input = false;
				if(IsInputButton(KeyConfig.Triangle) == true)
				{
					input = true;
				}
				else if(SingletonMonoBehaviour<UiManager>.instance.uiVirtualPad.isBtnOpenCampClicked == true)
				{
					input = true;
				}
				return input;
			}
		}
		/// <summary>
		/// R1 key or the pad's party chat button; R1 is also read by isInputArtifactUnique.
		/// </summary>
		public bool isInputPartyChat
		{
			get
			{
				bool input = false;
				if(IsInputButton(KeyConfig.R1) == true)
				{
					input = true;
				}
				else if(SingletonMonoBehaviour<UiManager>.instance.uiVirtualPad.isBtnPartyChatClicked == true)
				{
					input = true;
				}
				return input;
			}
		}
		/// <summary>
		/// L1 press only; there is no virtual pad fallback.
		/// </summary>
		public bool isInputMachineryStateChange
		{
			get
			{
				return IsInputButton(KeyConfig.L1);
			}
		}
		/// <summary>
		/// Square key or the pad's machinery skill button; Square is shared with isInputMoon,
		/// isInputArtifactRename and isInputAirshipCall, which tell apart by the screen that reads
		/// them.
		/// </summary>
		public bool isInputMachineryMenu
		{
			get
			{
				bool input = false;
				if(IsInputButton(KeyConfig.Square) == true)
				{
					input = true;
				}
				else if(SingletonMonoBehaviour<UiManager>.instance.uiVirtualPad.isBtnMachinerySkillClicked == true)
				{
					input = true;
				}
				return input;
			}
		}
		/// <summary>
		/// Always false while the minimap is unavailable, so R2 presses are ignored outside the
		/// first world map or before the minimap artifact flag is on.
		/// </summary>
		public bool isInputMinimapChange
		{
			get
			{
				if(IsEnableMinimap() == false)
				{
					return false;
				}
				return IsInputButton(KeyConfig.R2);
			}
		}
		public bool isInputQuickSave
		{
			get
			{
				return IsInputButton(KeyConfig.Start);
			}
		}
        /// <summary>
        /// Comes only from the machinery skill window button; no physical key maps to boost.
        /// </summary>
        public bool isInputBoost
        {
            get
            {
				return SingletonMonoBehaviour<UiManager>.instance.uiMachinerySkillWindow.isBtnBoostClicked;
            }
        }
        /// <summary>
        /// Like isInputBoost, the scan trigger is the skill window button alone.
        /// </summary>
        public bool isInputScan
        {
            get
            {
				return SingletonMonoBehaviour<UiManager>.instance.uiMachinerySkillWindow.isBtnScanClicked;
            }
        }
		/// <summary>
		/// Square press; the same key as isInputMachineryMenu.
		/// </summary>
		public bool isInputMoon
		{
			get
			{
				return IsInputButton(KeyConfig.Square);
			}
		}
		/// <summary>
		/// R1 press; the same key as isInputPartyChat.
		/// </summary>
		public bool isInputArtifactUnique
		{
			get
			{
				return IsInputButton(KeyConfig.R1);
			}
		}
		/// <summary>
		/// Square press.
		/// </summary>
		public bool isInputArtifactRename
		{
			get
			{
				return IsInputButton(KeyConfig.Square);
			}
		}
		/// <summary>
		/// Square press; IsEnableAirshipCall decides whether the call is allowed.
		/// </summary>
		public bool isInputAirshipCall
		{
			get
			{
				return IsInputButton(KeyConfig.Square);
			}
		}
		public bool isInputSoftwareReset
		{
			get
			{
				// Requires L2 or R2 to be held; both are read as raw device states, not through
				// the key config.
				if(SingletonMonoBehaviour<InputDeviceManager>.instance.isRepeatL2 == true || SingletonMonoBehaviour<InputDeviceManager>.instance.isRepeatR2 == true)
				{
					// With a shoulder button held, one stick click must be held while the other is
					// pressed on this frame, so the reset fires once per press rather than every
					// frame while all are held.
					if(SingletonMonoBehaviour<InputDeviceManager>.instance.isRepeatL3 == true && SingletonMonoBehaviour<InputDeviceManager>.instance.isInputR3 == true)
					{
						return true;
					}
					else if(SingletonMonoBehaviour<InputDeviceManager>.instance.isRepeatR3 == true && SingletonMonoBehaviour<InputDeviceManager>.instance.isInputL3 == true)
					{
						return true;
					}
				}
				return false;
			}
		}
		/// <summary>
		/// Lazy cache: the first read after UpdateArtifactEnable queries GenerateSystemManager and
		/// clears the stale mark, and later reads in the same frame return the cached value. Before
		/// the first Update the stale mark is false, so the getter returns the default false.
		/// </summary>
		public bool weaponSpecialEffectEnable
		{
			get
			{
				if(updateWeaponSpecialEffectEnable == true)
				{
					m_weaponSpecialEffectEnable = SingletonMonoBehaviour<GenerateSystemManager>.instance.IsEnableArtifactFlag(EventValue.ARTIFACT_CAMP_MIN);
					updateWeaponSpecialEffectEnable = false;
				}
				return m_weaponSpecialEffectEnable;
			}
		}
		/// <summary>
		/// Stale mark for the weapon effect cache; set each frame by UpdateArtifactEnable and
		/// cleared by the getter.
		/// </summary>
		private bool updateWeaponSpecialEffectEnable
		{
			get;
			set;
		}
		/// <summary>
		/// Same lazy cache pattern as weaponSpecialEffectEnable, for the camp guard special effect
		/// flag.
		/// </summary>
		public bool guardSpecialEffectEnable
		{
			get
			{
				if(updateGuardSpecialEffectEnable == true)
				{
					m_guardSpecialEffectEnable = SingletonMonoBehaviour<GenerateSystemManager>.instance.IsEnableArtifactFlag(EventValue.CAMP_GUARD_SPECIAL_EFFECT_ENABLE);
					updateGuardSpecialEffectEnable = false;
				}
				return m_guardSpecialEffectEnable;
			}
		}
		/// <summary>
		/// Stale mark for the guard effect cache.
		/// </summary>
		private bool updateGuardSpecialEffectEnable
		{
			get;
			set;
		}
		/// <summary>
		/// Same lazy cache pattern, for the field move speed flag.
		/// </summary>
		public bool moveSpeedUpEnable
		{
			get
			{
				if(updateMoveSpeedUpEnable == true)
				{
					m_moveSpeedUpEnable = SingletonMonoBehaviour<GenerateSystemManager>.instance.IsEnableArtifactFlag(EventValue.FIELD_MOVE_SPEED_UP);
					updateMoveSpeedUpEnable = false;
				}
				return m_moveSpeedUpEnable;
			}
		}
		/// <summary>
		/// Stale mark for the move speed cache.
		/// </summary>
		private bool updateMoveSpeedUpEnable
		{
			get;
			set;
		}

		/// <summary>
		/// Bases the abstract Awake or OnDestroy method.
		/// </summary>
		protected override void Awake()
		{
			// Fields are set up before base.Awake runs; setting timeScale here also resets Unity's
			// Time.timeScale to 1.
			this.runtimePlatform = Application.platform;
			this.timeScale = 1.0f;
			// The controller is attached to this same GameObject, so it is destroyed along with
			// it.
			m_screenColorController = gameObject.AddComponent<ScreenColorController>();
			base.Awake();
		}

		/// <summary>
		/// Update this instance.
		/// </summary>
		private void Update()
		{
			// Cached before anything else in the frame so the play-time step below and later
			// callers use one consistent delta.
			this.deltaTime = Time.deltaTime;
			this.unscaledDeltaTime = Time.unscaledDeltaTime;

			// Converts accumulated time into whole seconds, at most one per frame. Example: 0.98
			// plus a 0.05 delta gives 1.03, which is above 1, so one second is added and 0.03 is
			// kept. The test is strictly greater, so exactly 1.0 waits a frame, and a 2.5 second
			// frame leaves 1.5 that drains over later frames.
			m_playTimeCount += this.deltaTime;
			long second = (m_playTimeCount > 1.0f) ? 1 : 0;
			m_playTimeCount = (second <= 0) ? m_playTimeCount : m_playTimeCount - 1.0f;
			this.playTime += second;

			// Pushes the time zone every frame, so time changes from ForwardGameTime or
			// SetWTimeZone reach rendering without extra calls.
			RenderManager.UpdateTimeZone(SingletonMonoBehaviour<GameManager>.instance.GetWTimeZone());

			// Marks all three artifact caches stale at the end of each Update, so each flag is
			// queried at most once per frame after this point.
			UpdateArtifactEnable();
		}

		/// <summary>
		/// LateUpdate this instance
		/// </summary>
		private void LateUpdate()
		{
			// Runs in LateUpdate so the audio listener follows the camera position after the
			// frame's movement; it is skipped when no camera is tagged main.
			Camera camera = Camera.main;
			if(camera != null)
			{
				SingletonMonoBehaviour<SoundManager>.instance.SetListenerPosition(camera.transform.position);
			}
		}

		/// <summary>
		/// 遷移先のシナリオを設定.
		/// </summary>
		public void ChangeScene(string changeSceneName, string destinationId, ExcelDefine.MapJumpExitType mapJumpExitType = ExcelDefine.MapJumpExitType.None)
		{
			// The day/night suffix is resolved now, from the time zone at the moment of the call,
			// not when the transition starts.
			m_changeSceneName = GetSceneName(changeSceneName);
			m_destinationId = destinationId;
			m_mapJumpExitType = mapJumpExitType;
			// Map jumps always go to the Main scene slot; use the other overload to pick a
			// different slot.
			m_nextScene = SceneChangeManager.Scene.Main;
		}

		/// <summary>
		/// 遷移先のシナリオを設定.
		/// </summary>
		public void ChangeScene(string changeSceneName, SceneChangeManager.Scene scene)
		{
			// This overload carries no destination, so GetMapJumpDestinationData returns null
			// after it.
			m_changeSceneName = GetSceneName(changeSceneName);
			m_destinationId = String.Empty;
			m_mapJumpExitType = ExcelDefine.MapJumpExitType.None;
			m_nextScene = scene;
		}

		/// <summary>
		/// 画面遷移.
		/// </summary>
		public bool IsChangeScene()
		{
			// Besides checking, this starts the pending change: it pushes the map-jump game state,
			// asks SceneChangeManager for a black fade, and clears the name so the same change
			// cannot start twice. It returns false and does nothing when no change is pending.
			if(m_changeSceneName.IsNullOrEmpty() == true)
			{
				return false;
			}

			SingletonMonoBehaviour<GameStateManager>.instance.Add(new MainSceneStateMapJump());
			SingletonMonoBehaviour<SceneChangeManager>.instance.ChangeScene(m_changeSceneName, m_nextScene, SceneChangeManager.FadeType.Black, true);
			m_changeSceneName = String.Empty;
			return true;
		}

		/// <summary>
		/// 遷移先の配置コリジョンデータを取得.
		/// </summary>
		public MstPlacementCollisionData.Param GetMapJumpDestinationData()
		{
			// One-shot read: the id is cleared after lookup, so a second call returns null. It
			// also returns null when no destination was set.
			if(m_destinationId.IsNullOrEmpty() == true)
			{
				return null;
			}

			MstPlacementCollisionData.Param param = SingletonMonoBehaviour<MasterDataManager>.instance.GetPlacementCollisionData(m_destinationId);
			m_destinationId = String.Empty;
			return param;
		}

		/// <summary>
		/// ゲームタイム時間を進める.
		/// </summary>
		public void ForwardGameTime()
		{
			// Game time stands still while event value 2000 is positive.
			if(SingletonMonoBehaviour<SaveDataManager>.instance.GetEventValue(2000) > 0) return;

			// Adds the scaled frame delta without wrapping; GetGameTimeNormal clamps, and
			// GetWTimeZone falls back to Noon once the value passes the total of all zone lengths.
			float gameTime = SingletonMonoBehaviour<SaveDataManager>.instance.gameTime;
			gameTime += deltaTime;
			SingletonMonoBehaviour<SaveDataManager>.instance.gameTime = gameTime;
		}

		/// <summary>
		/// ゲームタイム正規化値を取得.
		/// </summary>
		public float GetGameTimeNormal()
		{
			// Example: a game time of 120 gives 0.5; any value of 240 or more gives 1.0, and
			// negative values give 0.
			return Mathf.Clamp(SingletonMonoBehaviour<SaveDataManager>.instance.gameTime / 240.0f, 0.0f, 1.0f);
		}

		/// <summary>
		/// WTimeZoneを設定.
		/// </summary>
		public void SetWTimeZone(WTimeZone timeZone)
		{
			// Walks the zone lengths in enum order and sets game time to the start of the
			// requested zone, which is the sum of all earlier lengths. Example: with lengths a, b,
			// c, zone 2 starts at a + b. This relies on the enum value matching the zone's index
			// in Common.GAMETIME_SECOND; a zone past the end of the array changes nothing.
			float gameTimeNormal = 0.0f;
			for(int i=0; i<Common.GAMETIME_SECOND.Length; ++i)
			{
				if(timeZone == (WTimeZone)i)
				{
					SingletonMonoBehaviour<SaveDataManager>.instance.gameTime = gameTimeNormal;
					RenderManager.UpdateTimeZone(timeZone, 1.0f);
					break;
				}
				
				gameTimeNormal += Common.GAMETIME_SECOND[i];
			}
		}
		
		/// <summary>
		/// WTimeZoneを取得.
		/// </summary>
		public WTimeZone GetWTimeZone()
		{
			// This scene name always reports Night whatever the stored game time is.
			if(SceneChangeManager.currentSceneName == "mw_0002_01")
			{
				return WTimeZone.Night;
			}

			WTimeZone timeZone = WTimeZone.Noon;
			float gameTimeSave = SingletonMonoBehaviour<SaveDataManager>.instance.gameTime;
			float gameTime = 0.0f;
			// Picks the first zone whose running end is above the saved time; the comparison is
			// strict, so a time exactly at a zone's end belongs to the next zone. If the time is
			// past every zone, the loop ends without a match and the Noon default is returned.
			for(int i=0; i<Common.GAMETIME_SECOND.Length; ++i)
			{
				gameTime += Common.GAMETIME_SECOND[i];
				if(gameTimeSave < gameTime)
				{
					timeZone = (WTimeZone)i;
					break;
				}
			}
			return timeZone;
		}
		
		/// <summary>
		/// WTimeSpanを取得.
		/// </summary>
		public TimeSpan GetWTimeSpan()
		{
			// Maps the current zone to a clock range, then places the saved time inside it.
			// Example: in Evening_Noon (16:00 to 18:00), halfway through the zone's seconds gives
			// 17:00; in Night (20:00 to 28:00), three quarters through gives 26:00, which wraps to
			// 2:00.
			TimeSpan timeSpanStart = new TimeSpan(0, 0, 0);
			TimeSpan timeSpanEnd = new TimeSpan(0, 0, 0);
			WTimeZone timeZone = GetWTimeZone();
			switch(timeZone)
			{
				case WTimeZone.Noon:
					timeSpanStart = new TimeSpan(8, 0, 0);
					timeSpanEnd = new TimeSpan(16, 0, 0);
					break;
				case WTimeZone.Evening_Noon:
					timeSpanStart = new TimeSpan(16, 0, 0);
					timeSpanEnd = new TimeSpan(18, 0, 0);
					break;
				case WTimeZone.Evening_Night:
					timeSpanStart = new TimeSpan(18, 0, 0);
					timeSpanEnd = new TimeSpan(20, 0, 0);
					break;
				case WTimeZone.Night:
					timeSpanStart = new TimeSpan(20, 0, 0);
					// Night runs past midnight: it ends at 4:00 of the next day.
					timeSpanEnd = new TimeSpan(28, 0, 0);
					break;
				case WTimeZone.Early_Morning_Night:
					timeSpanStart = new TimeSpan(4, 0, 0);
					timeSpanEnd = new TimeSpan(6, 0, 0);
					break;
				case WTimeZone.Early_Morning_Noon:
					timeSpanStart = new TimeSpan(6, 0, 0);
					timeSpanEnd = new TimeSpan(8, 0, 0);
					break;
			}

			float secondStart = 0.0f;
			float secondEnd = 0.0f;
			// The zone's start and end in game-time seconds give the normalised position within
			// the zone.
			GetWSecondSpan(timeZone, ref secondStart, ref secondEnd);
			
			float timeSecondSave = SingletonMonoBehaviour<SaveDataManager>.instance.gameTime;
			float ns = (timeSecondSave - secondStart) / (secondEnd - secondStart);

			// The clock time is the zone start plus ns of the zone's length, within the day, so
			// Night moves on past midnight toward 4:00.
			TimeSpan samp = timeSpanStart.Add(new TimeSpan((long)(((timeSpanEnd - timeSpanStart).Ticks) * ns)));
			return new TimeSpan(samp.Ticks % TimeSpan.TicksPerDay);
		}
		
		/// <summary>
		/// WSecondSpanを取得.
		/// </summary>
		public void GetWSecondSpan(WTimeZone timeZone, ref float start, ref float end)
		{
			// Start is the sum of the lengths before the zone and end is start plus the zone's own
			// length. If the zone is not in the array, both end up as the total of all lengths.
			start = 0.0f;
			end = 0.0f;
			for(int i=0; i<Common.GAMETIME_SECOND.Length; ++i)
			{
				end += Common.GAMETIME_SECOND[i];
				if(timeZone == (WTimeZone)i)
				{
					break;
				}
				start += Common.GAMETIME_SECOND[i];
			}
		}
		
		/// <summary>
		/// FTimeZoneを設定.
		/// </summary>
		public void SetFTimeZone(FTimeZone timeZone)
		{
			// Maps the two coarse zones onto the start of the matching fine zone, so switching to
			// Night puts game time at the start of WTimeZone.Night, not Evening_Night.
			switch(timeZone)
			{
				case FTimeZone.Noon:
					SetWTimeZone(WTimeZone.Noon);
					break;
				case FTimeZone.Night:
					SetWTimeZone(WTimeZone.Night);
					break;
			}
		}
		
		/// <summary>
		/// FTimeZoneを取得.
		/// </summary>
		public FTimeZone GetFTimeZone()
		{
			// Folds the six fine zones into two: the three Noon-named zones count as day and the
			// three Night-named zones as night.
			FTimeZone timeZone = FTimeZone.Noon;
			switch(GetWTimeZone())
			{
				case WTimeZone.Noon:
				case WTimeZone.Evening_Noon:
				case WTimeZone.Early_Morning_Noon:
					timeZone = FTimeZone.Noon;
					break;
				case WTimeZone.Evening_Night:
				case WTimeZone.Night:
				case WTimeZone.Early_Morning_Night:
					timeZone = FTimeZone.Night;
					break;
			}
			return timeZone;
		}
		
		/// <summary>
		/// 配置シーン名を取得.
		/// </summary>
		public static string GetPlacementSceneName(string sceneName)
		{
			// Names without "ma_" are returned as is. Otherwise every occurrence of the three
			// suffixes is removed, anywhere in the string, e.g. "ma_0403_01_N" becomes
			// "ma_0403_01".
			if(!sceneName.Contains("ma_")) return sceneName;

			sceneName = sceneName.Replace("_D", String.Empty);
			sceneName = sceneName.Replace("_N", String.Empty);
			sceneName = sceneName.Replace("_A", String.Empty);
			return sceneName;
		}

		/// <summary>
		/// シーン名を取得
		/// </summary>
		public string GetSceneName(string sceneName)
		{
			// Null or empty names, names without "ma_", and names already holding any of the three
			// suffixes are returned unchanged, so calling this twice does not add a second suffix.
			if(sceneName.IsNullOrEmpty() == true) return sceneName;
			if(!sceneName.Contains("ma_")) return sceneName;
			if(sceneName.Contains("_D") || sceneName.Contains("_N") || sceneName.Contains("_A")) return sceneName;

			ExcelDefine.SceneType sceneType = ExcelDefine.SceneType.None;
			// The floor row list is looked up under the base name; only the first row's scene type
			// is used, and an empty or missing list leaves the type at None.
			List<MstFloorData.Param> floorParamList = SingletonMonoBehaviour<MasterDataManager>.instance.GetFloorDataList(sceneName);
			if(floorParamList.IsNullOrEmpty() == false)
			{
				sceneType = (ExcelDefine.SceneType)floorParamList[0].m_sceneType;
			}

			// None picks "_D" or "_N" from the current day/night zone, AnyTime always adds "_A",
			// and WorldMap or any other type leaves the name as is. Example: "ma_0403_01" with no
			// floor rows at night becomes "ma_0403_01_N".
			switch(sceneType)
			{
				case ExcelDefine.SceneType.None:
					switch(GetFTimeZone())
					{
						case FTimeZone.Noon:
							sceneName += "_D";
							break;
						case FTimeZone.Night:
							sceneName += "_N";
							break;
					}
					break;
				case ExcelDefine.SceneType.AnyTime:
					sceneName += "_A";
					break;
				case ExcelDefine.SceneType.WorldMap:
				default:
					break;
			}
			return sceneName;
		}

		/// <summary>
		/// キャンプ実行判定.
		/// </summary>
		public bool IsEnableCamp()
		{
			// Camp needs a controlled character that is not falling; a missing control character
			// blocks it.
			FieldCharacter character = SingletonMonoBehaviour<FieldPartyManager>.instance.controlCharacter;
			if(character == null || character.isFalling == true) return false;

			return true;
		}

		/// <summary>
		/// キャンプ並び替え判定.
		/// </summary>
		public bool IsEnableCampParty()
		{
			// Reordering the party at camp is blocked while event value 2009 is positive.
			if(SingletonMonoBehaviour<SaveDataManager>.instance.GetEventValue(2009) > 0) return false;
			
			return true;
		}

		/// <summary>
		/// キャンプの野盗メモ、薄暗い日記の解放判定.
		/// </summary>
		public bool IsReleaseCampMemory()
		{
			// Released only once event value 2012 is positive.
			if(SingletonMonoBehaviour<SaveDataManager>.instance.GetEventValue(2012) <= 0) return false;
			return true;
		}

		/// <summary>
		/// キャンプの野盗メモ、薄暗い日記の有効判定.
		/// </summary>
		public bool IsEnableCampMemory()
		{
			// Blocked while event value 2011 is positive, and otherwise needs floor passives to be
			// allowed for the current context: extra dungeon, colosseum and moon area are passed
			// to GenerateSystemManager.
			if(SingletonMonoBehaviour<SaveDataManager>.instance.GetEventValue(2011) > 0) return false;
			if(SingletonMonoBehaviour<GenerateSystemManager>.instance.IsEnableFloorPassive(ExDungeonDataManager.IsExDungeon(), ColosseumDataManager.IsColosseum(), IsMoonAreaId()) == false) return false;
			return true;
		}

		/// <summary>
		/// キャンプの記録表示判定.
		/// </summary>
		public bool IsEnableCampRecord()
		{
			// No condition: the record entry is always shown.
			return true;
		}

		/// <summary>
		/// キャンプのゲーム設定表示判定.
		/// </summary>
		public bool IsEnableCampConfig()
		{
			// No condition: the config entry is always shown.
			return true;
		}

		/// <summary>
		/// 商店の強化判定.
		/// </summary>
		public bool IsEnableShopStrengthening()
		{
			// Needs event value 2020 to be positive.
			if(SingletonMonoBehaviour<SaveDataManager>.instance.GetEventValue(2020) <= 0) return false;
			return true;
		}

		/// <summary>
		/// 商店の特殊効果判定.
		/// </summary>
		public bool IsEnableShopSpecialEffect()
		{
			// Needs event value 1950 to be positive.
			if(SingletonMonoBehaviour<SaveDataManager>.instance.GetEventValue(1950) <= 0) return false;
			return true;
		}

		/// <summary>
		/// 商店ラインナップ取得.
		/// </summary>
		public List<MstShopData.Param> GetShopLineup(string shopId, ItemCategory itemCategory)
		{
			// Returns null when the shop has no master data, but an empty list when rows exist and
			// none pass, so callers must handle both. Each row must pass, in order: item category,
			// time of day, scenario progress, every enable flag, no disable flag, and remaining
			// limited stock.
			List<MstShopData.Param> lineup = new List<MstShopData.Param>();

			List<MstShopData.Param> list = SingletonMonoBehaviour<MasterDataManager>.instance.GetShopData(shopId);
			if(list == null) return null;
			for(int i=0; i<list.Count; ++i)
			{
				if(ItemCommon.GetCategory(list[i].m_itemId) != itemCategory) continue;

				// Day rows show only in daytime and Night rows only at night; other time zone
				// values show at any time.
				switch((ExcelDefine.TimeZone)list[i].m_timeZone)
				{
					case ExcelDefine.TimeZone.Day:
						if(GetFTimeZone() != FTimeZone.Noon) continue;
						break;
					case ExcelDefine.TimeZone.Night:
						if(GetFTimeZone() != FTimeZone.Night) continue;
						break;
				}

				// Rows that need more scenario progress than the save has are hidden; equal
				// progress is enough.
				if(list[i].m_progress > SingletonMonoBehaviour<SaveDataManager>.instance.scenarioProgress) continue;
				
				// Every enable token must hold, and the loop stops at the first that fails. Each
				// token is tried as a sub-event (cleared), then an artifact (flag on), then a
				// plain event value (positive).
				if(list[i].m_enableFlag.IsNullOrEmpty() == false)
				{
					bool flag = true;
					string[] enableFlagSplit = Common.DelimiterToArray(list[i].m_enableFlag);
					for(int j=0; j<enableFlagSplit.Length; ++j)
					{
						if(SingletonMonoBehaviour<SaveDataManager>.instance.IsSubEventFlag(enableFlagSplit[j]) == true)
						{
							flag = SingletonMonoBehaviour<SaveDataManager>.instance.IsSubEventClear(enableFlagSplit[j]);
						}
						else if(SingletonMonoBehaviour<SaveDataManager>.instance.IsArtifact(enableFlagSplit[j]) == true)
						{
							flag = SingletonMonoBehaviour<GenerateSystemManager>.instance.IsEnableArtifactFlag(enableFlagSplit[j]);
						}
						else
						{
							if(SingletonMonoBehaviour<SaveDataManager>.instance.GetEventValue(enableFlagSplit[j]) <= 0)
							{
								flag = false;
							}
						}
						if(flag == false) break;
					}
					if(flag == false) continue;
				}

				// Any active disable token hides the row: a sub-event that is cleared or running,
				// an artifact whose flag is on, or an event value above zero.
				if(list[i].m_disableFlag.IsNullOrEmpty() == false)
				{
					bool flag = true;
					string[] disableFlagSplit = Common.DelimiterToArray(list[i].m_disableFlag);
					for(int j=0; j<disableFlagSplit.Length; ++j)
					{
						if(SingletonMonoBehaviour<SaveDataManager>.instance.IsSubEventFlag(disableFlagSplit[j]) == true)
						{
							if(SingletonMonoBehaviour<SaveDataManager>.instance.IsSubEventClear(disableFlagSplit[j]) == true)
							{
								flag = false;
							}
							else if(SingletonMonoBehaviour<SaveDataManager>.instance.IsSubEventRunning(disableFlagSplit[j]) == true)
							{
								flag = false;
							}
						}
						else if(SingletonMonoBehaviour<SaveDataManager>.instance.IsArtifact(disableFlagSplit[j]) == true)
						{
							flag = SingletonMonoBehaviour<GenerateSystemManager>.instance.IsEnableArtifactFlag(disableFlagSplit[j]) == false;
						}
						else
						{
							if(SingletonMonoBehaviour<SaveDataManager>.instance.GetEventValue(disableFlagSplit[j]) > 0)
							{
								flag = false;
							}
						}
						if(flag == false) break;
					}
					if(flag == false) continue;
				}

				// Limited rows are hidden once the saved shop item reports the limit reached for
				// this shop; an item with no save record has never been bought and stays listed.
				if(list[i].m_isLimited == true)
				{
					SaveDataManager.ShopItem shopItem = SingletonMonoBehaviour<SaveDataManager>.instance.GetShopItem(list[i].m_itemId);
					if(shopItem != null)
					{
						if(shopItem.IsLimited(shopId) == true) continue;
					}
				}

				lineup.Add(list[i]);
			}

			return lineup;
		}
		
		/// <summary>
		/// 商店のカーテンコール判定.
		/// </summary>
		public bool IsEnableShopMenuRestNight()
		{
			// Needs event value 2013 to be positive.
			if(SingletonMonoBehaviour<SaveDataManager>.instance.GetEventValue(2013) <= 0) return false;
			return true;
		}

		/// <summary>
		/// ゲームオーバー判定.
		/// </summary>
		public bool IsGameOver()
		{
			// True when either the time limit or the count limit has been reached; both are
			// checked on every call.
			bool result = false;
			if(SingletonMonoBehaviour<EventManager>.instance.IsTimeLimit() == true)
			{
				result = true;
			}
			if(SingletonMonoBehaviour<EventManager>.instance.IsCountLimit() == true)
			{
				result = true;
			}
			return result;
		}

		/// <summary>
		/// LimitEvent判定.
		/// </summary>
		public bool IsLimitEvent()
		{
			// A limit event is active when either a time limit or a count limit parameter is
			// present.
			if(SingletonMonoBehaviour<EventManager>.instance.timeLimitParam == null && SingletonMonoBehaviour<EventManager>.instance.countLimitParam == null)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// フロアパッシブIDリストを取得.
		/// </summary>
		public List<string> GetFloorPassiveIdList()
		{
			// Returns an empty list when camp memory is disabled or, off the first world map, when
			// no floor row is active.
			if(IsEnableCampMemory() == false)
			{
				return new List<string>();
			}
			// On the first world map the stored area id is used; the second world map goes through
			// the floor path below.
			if(SceneChangeManager.isWorldMap == true && SceneChangeManager.isWorldMap2 == false)
			{
				return GetFloorPassiveIdList(m_areaId);
			}
			if(activeFloorData == null)
			{
				return new List<string>();
			}

			int areaId = activeFloorData.m_areaId;
			// Extra dungeons and the colosseum both count as area 9 for passive matching, instead
			// of the floor's own area.
			if(ExDungeonDataManager.IsExDungeon() == true || ColosseumDataManager.IsColosseum() == true)
			{
				areaId = 9;
			}

			return GetFloorPassiveIdList(areaId);
		}
		/// <summary>
		/// Each enabled artifact record is checked on its own, so an artifact built at several lost
		/// points that all pass adds its passive id more than once. Records with no master row, no
		/// passive id or no placement row are skipped.
		/// </summary>
		private List<string> GetFloorPassiveIdList(int areaId)
		{
			List<string> floorPassiveIdList = new List<string>();

			List<SaveDataManager.LostPoint> list = SingletonMonoBehaviour<SaveDataManager>.instance.GetEnableArtifactList();
			for(int i=0; i<list.Count; ++i)
			{
				MstArtifactData.Param param = SingletonMonoBehaviour<MasterDataManager>.instance.GetArtifactData(list[i].m_artifactId);
				if(param == null || param.m_floorPassiveId.IsNullOrEmpty() == true) continue;

				MstLostPointPlacementData.Param lostPointParam = SingletonMonoBehaviour<MasterDataManager>.instance.GetLostPointPlacementDataFromId(list[i].m_placementId);
				if(lostPointParam == null) continue;

				// The passive applies only when GenerateSystemManager accepts the pair of current
				// area and placement area under the artifact's passive area rule.
				if(SingletonMonoBehaviour<GenerateSystemManager>.instance.IsEnableFloorPassive(areaId, lostPointParam.m_areaId, (ExcelDefine.FloorPassiveArea)param.m_floorPassiveArea) == false) continue;
				floorPassiveIdList.Add(param.m_floorPassiveId);
			}
			return floorPassiveIdList;
		}

		/// <summary>
		/// フロアパッシブIDリストを取得.
		/// </summary>
		public List<string> GetFloorPassiveIdListForOriginal03()
		{
			// Same area selection as GetFloorPassiveIdList; only the id field read from each
			// artifact differs.
			if(IsEnableCampMemory() == false)
			{
				return new List<string>();
			}
			if(SceneChangeManager.isWorldMap == true && SceneChangeManager.isWorldMap2 == false)
			{
				return GetFloorPassiveIdListForOriginal03(m_areaId);
			}
			if(activeFloorData == null)
			{
				return new List<string>();
			}

			int areaId = activeFloorData.m_areaId;
			if(ExDungeonDataManager.IsExDungeon() == true || ColosseumDataManager.IsColosseum() == true)
			{
				areaId = 9;
			}

			return GetFloorPassiveIdListForOriginal03(areaId);
		}
		/// <summary>
		/// Same filtering as the other private overload, but reads m_floorPassiveIdForOriginal03
		/// and skips artifacts where that field is empty.
		/// </summary>
		private List<string> GetFloorPassiveIdListForOriginal03(int areaId)
		{
			List<string> floorPassiveIdList = new List<string>();

			List<SaveDataManager.LostPoint> list = SingletonMonoBehaviour<SaveDataManager>.instance.GetEnableArtifactList();
			for(int i=0; i<list.Count; ++i)
			{
				MstArtifactData.Param param = SingletonMonoBehaviour<MasterDataManager>.instance.GetArtifactData(list[i].m_artifactId);
				if(param == null || param.m_floorPassiveIdForOriginal03.IsNullOrEmpty() == true) continue;

				MstLostPointPlacementData.Param lostPointParam = SingletonMonoBehaviour<MasterDataManager>.instance.GetLostPointPlacementDataFromId(list[i].m_placementId);
				if(lostPointParam == null) continue;

				if(SingletonMonoBehaviour<GenerateSystemManager>.instance.IsEnableFloorPassive(areaId, lostPointParam.m_areaId, (ExcelDefine.FloorPassiveArea)param.m_floorPassiveArea) == false) continue;
				floorPassiveIdList.Add(param.m_floorPassiveIdForOriginal03);
			}
			return floorPassiveIdList;
		}

		/// <summary>
		/// 遺失物キャンプのページ数取得.
		/// </summary>
		public int GetFloorPassiveListNumber()
		{
			// Starts at one page and adds one for each of event values 504 and 519 that is
			// positive, so the result is 1, 2 or 3.
			int addPage = 1;
			if(SingletonMonoBehaviour<SaveDataManager>.instance.GetEventValue(504) > 0)
			{
				addPage++;
			}
			if(SingletonMonoBehaviour<SaveDataManager>.instance.GetEventValue(519) > 0)
			{
				addPage++;
			}
			return addPage;
		}

		/// <summary>
		/// 制作数取得.
		/// </summary>
		public int GetArtifactBuildNum(string artifactId)
		{
			// Counts how many enabled records of this artifact pass the passive area rule for the
			// current area; returns 0 for an empty id, unknown artifact or no enabled records.
			int buildNum = 0;
			if(artifactId.IsNullOrEmpty() == true)
			{
				return 0;
			}

			MstArtifactData.Param artifactParam = SingletonMonoBehaviour<MasterDataManager>.instance.GetArtifactData(artifactId);
			if(artifactParam == null)
			{
				return 0;
			}

			List<SaveDataManager.LostPoint> list = SingletonMonoBehaviour<SaveDataManager>.instance.GetEnableArtifactList();
			if(list.IsNullOrEmpty() == true)
			{
				return 0;
			}

			// Area selection matches GetAreaId: the stored id unless a floor is active off the
			// world map, with 9 for extra dungeon and colosseum.
			int areaId = m_areaId;
			if(SceneChangeManager.isWorldMap == false && activeFloorData != null)
			{
				if(ExDungeonDataManager.IsExDungeon() == true || ColosseumDataManager.IsColosseum() == true)
				{
					areaId = 9;
				}
				else
				{
					areaId = activeFloorData.m_areaId;
				}
			}

			for(int i=0; i<list.Count; ++i)
			{
				// Only records of the requested artifact count; each passing record adds one.
				if(list[i].m_artifactId != artifactId) continue;

				MstLostPointPlacementData.Param lostPointParam = SingletonMonoBehaviour<MasterDataManager>.instance.GetLostPointPlacementDataFromId(list[i].m_placementId);
				if(lostPointParam == null) continue;

				if(SingletonMonoBehaviour<GenerateSystemManager>.instance.IsEnableFloorPassive(areaId, lostPointParam.m_areaId, (ExcelDefine.FloorPassiveArea)artifactParam.m_floorPassiveArea) == false) continue;

				buildNum++;
			}
			return buildNum;
		}

		/// <summary>
		/// セーブ判定.
		/// </summary>
		public bool IsEnableSave()
		{
			// Saving is always allowed on the world map; elsewhere only while the party stands in
			// a save point.
			if(SceneChangeManager.isWorldMap == true)
			{
				return true;
			}
			else
			{
				if(SingletonMonoBehaviour<FieldGimmickManager>.instance.isSavePointEnter == true)
				{
					return true;
				}
			}
			return false;
		}
		
		/// <summary>
		/// QuickSave判定.
		/// </summary>
		public bool IsEnableQuickSave()
		{
			// Quick save is refused during limit events, while a panel gimmick is hit, and while
			// event value 2015 is positive.
			if(IsLimitEvent() == true)
			{
				return false;
			}
			
			if(SingletonMonoBehaviour<FieldGimmickManager>.instance.isPanelHit == true)
			{
				return false;
			}
			
			if(SingletonMonoBehaviour<SaveDataManager>.instance.GetEventValue(2015) > 0)
			{
				return false;
			}
			
			return true;
		}

		/// <summary>
		/// メカ状態を変更.
		/// </summary>
		public void IncrementMachineryState()
		{
			// Machinery state lives in save data; these wrappers add no checks of their own.
			SingletonMonoBehaviour<SaveDataManager>.instance.IncrementMachineryState();
		}
		
		/// <summary>
		/// メカ状態を設定.
		/// </summary>
		public void SetMachineryState(MachineryState machineryState)
		{
			SingletonMonoBehaviour<SaveDataManager>.instance.SetMachineryState(machineryState);
		}

		/// <summary>
		/// メカ状態を取得.
		/// </summary>
		public bool GetMachineryState(PlayerParameter parameter, bool ignoreSaveMachineryState = false)
		{
			// A null parameter reports no machinery.
			if(parameter == null)
			{
				return false;
			}

			bool state = false;

			// Default uses the character's saved machinery state, or its current state when
			// ignoreSaveMachineryState is true; Deplaning always gives false; Boarding gives true
			// whenever the character owns machinery. Any other state returns false.
			switch(SingletonMonoBehaviour<SaveDataManager>.instance.machineryState)
			{
				case MachineryState.Default:
					state = ignoreSaveMachineryState == false ? parameter.isMachinerySave : parameter.isMachinery;
					break;
				case MachineryState.Deplaning:
					state = false;
					break;
				case MachineryState.Boarding:
					state = parameter.isHaveMachinery;
					break;
			}
			return state;
		}

		/// <summary>
		/// 有効なメカが存在するか判定.
		/// </summary>
		public bool IsEnableMachinery()
		{
			// True when any party member owns machinery; characters outside the party are ignored.
			bool enable = false;
			List<PlayerParameter> list = SingletonMonoBehaviour<SaveDataManager>.instance.playerParameterList;
			for(int i=0; i<list.Count; ++i)
			{
				PlayerParameter parameter = list[i];
				// Two filters share this line: members outside the party and members without
				// machinery are both skipped.
				if(parameter.isPartyIn == false) continue;				if(parameter.isHaveMachinery == false) continue;
				enable = true;
			}
			return enable;
		}

		/// <summary>
		/// MachineryStateの変更判定.
		/// </summary>
		public bool IsEnableMachinerySwitch()
		{
			// Switching needs machinery in the party, event value 2008 not positive, and no
			// gimmick-imposed machinery condition.
			if(IsEnableMachinery() == false)
			{
				return false;
			}

			if(SingletonMonoBehaviour<SaveDataManager>.instance.GetEventValue(2008) > 0)
			{
				return false;
			}

			ExcelDefine.MachineryCondition condition = SingletonMonoBehaviour<FieldGimmickManager>.instance.GetMachineryCondition();
			if(condition != ExcelDefine.MachineryCondition.None)
			{
				return false;
			}

			// In the colosseum the floor's machinery condition is ignored; elsewhere any condition
			// other than None blocks the switch, and with no active floor the switch is allowed.
			if(ColosseumDataManager.IsColosseum() == true)
			{
			}
			else if(m_activeFloorData != null)
			{
				if(m_activeFloorData.m_machineryCondition != (int)ExcelDefine.MachineryCondition.None)
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// 「ブースト」が可能か判定.
		/// </summary>
		public bool IsEnableMachineryBoost()
		{
			// Boost availability is a flag kept in save data.
			return SingletonMonoBehaviour<SaveDataManager>.instance.machineryBoostEnable;
		}

		/// <summary>
		/// 「ブースト」の有効状態を設定.
		/// </summary>
		public void SetEnableMachineryBoost(bool enable)
		{
			SingletonMonoBehaviour<SaveDataManager>.instance.machineryBoostEnable = enable;
		}

		/// <summary>
		/// 「スキャン」が可能か判定.
		/// </summary>
		public bool IsEnableMachineryScan()
		{
			// 調査中はスキャン不可.
			if(IsMachineryScan() == true)
			{
				return false;
			}
			// Scanning also needs at least one enemy present on the field.
			if(SingletonMonoBehaviour<FieldEnemyManager>.instance.characterCount <= 0)
			{
				return false;
			}
			return SingletonMonoBehaviour<SaveDataManager>.instance.machineryScanEnable;
		}

		/// <summary>
		/// 「スキャン」の有効状態を設定.
		/// </summary>
		public void SetEnableMachineryScan(bool enable)
		{
			SingletonMonoBehaviour<SaveDataManager>.instance.machineryScanEnable = enable;
		}

		/// <summary>
		/// メカメニューの有効判定.
		/// </summary>
		public bool IsEnableMachineryMenu()
		{
			// Unlike IsEnableMachinerySwitch, only the CharacterOnly condition blocks the menu
			// here, from either the gimmick or the active floor; MachineryOnly still allows it.
			if(IsEnableMachinery() == false)
			{
				return false;
			}

			ExcelDefine.MachineryCondition condition = SingletonMonoBehaviour<FieldGimmickManager>.instance.GetMachineryCondition();
			if(condition == ExcelDefine.MachineryCondition.CharacterOnly)
			{
				return false;
			}
			if(m_activeFloorData != null)
			{
				if(m_activeFloorData.m_machineryCondition == (int)ExcelDefine.MachineryCondition.CharacterOnly)
				{
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// メカメニューの「ブースト」の有効判定.
		/// </summary>
		public bool IsEnableMachineryMenuBoost()
		{
			// The boost entry needs the menu to be available and event value 2014 to be positive.
			if(IsEnableMachineryMenu() == false)
			{
				return false;
			}
			if(SingletonMonoBehaviour<SaveDataManager>.instance.GetEventValue(2014) <= 0)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// メカメニューの「スキャン」の有効判定.
		/// </summary>
		public bool IsEnableMachineryMenuScan()
		{
			// The scan entry needs the menu to be available and the field scan artifact flag on.
			if(IsEnableMachineryMenu() == false)
			{
				return false;
			}
			if(SingletonMonoBehaviour<GenerateSystemManager>.instance.IsEnableArtifactFlag(EventValue.FIELD_SCAN_ENABLE) == false)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// メカエネルギー設定.
		/// </summary>
		public void SetMachineryEnergy(int energy)
		{
			SingletonMonoBehaviour<SaveDataManager>.instance.machineryEnergy = energy;
		}

		/// <summary>
		/// メカエネルギー取得.
		/// </summary>
		public int GetMachineryEnergy()
		{
			return SingletonMonoBehaviour<SaveDataManager>.instance.machineryEnergy;
		}

		/// <summary>
		/// メカエネルギー回復.
		/// </summary>
		public void RecoveryMachineryEnergy()
		{
			// Refills energy to the saved maximum by reading the maximum and writing it back as
			// current energy.
			SetMachineryEnergy(GetMachineryEnergyMax());	
		}

		/// <summary>
		/// メカエネルギー最大値取得.
		/// </summary>
		public int GetMachineryEnergyMax()
		{
			return SingletonMonoBehaviour<SaveDataManager>.instance.machineryEnergyMax;
		}

		/// <summary>
		/// メカエネルギー最大値設定.
		/// </summary>
		public void SetMachineryEnergyMax(int energy)
		{
			SingletonMonoBehaviour<SaveDataManager>.instance.machineryEnergyMax = energy;
		}

		/// <summary>
		/// 「ブースト」の持続時間取得.
		/// </summary>
		public float GetMachineryBoostTime()
		{
			return SingletonMonoBehaviour<SaveDataManager>.instance.machineryBoostTime;
		}

		/// <summary>
		/// 「ブースト」の持続時間設定.
		/// </summary>
		public void SetMachineryBoostTime(float time)
		{
			SingletonMonoBehaviour<SaveDataManager>.instance.machineryBoostTime = time;
		}

		/// <summary>
		/// 「スキャン」の結果を設定.
		/// </summary>
		public void SetMachineryScanResult()
		{
			// Grades each enemy against the party's average level: Yellow by default, Red when the
			// enemy is at least m_scanRedLevel above, Blue when at least m_scanBlueLevel below and
			// its enemy set allows a scan kill. Example: with an average of 20 and both thresholds
			// at 5, level 25 is Red, 24 Yellow, 15 Blue, and an equal level stays Yellow.
			int partyAverageLevel = SingletonMonoBehaviour<FieldPartyManager>.instance.GetAverageLevel();
			MstGlobalFieldData.Param globalFieldParam = SingletonMonoBehaviour<MasterDataManager>.instance.GetGlobalFieldData();
			List<FieldCharacter> list = SingletonMonoBehaviour<FieldEnemyManager>.instance.characterList;
			for(int i=0; i<list.Count; ++i)
			{
				EnemyParameter parameter = list[i].GetParameter<EnemyParameter>();
				// Characters without an enemy parameter are skipped and keep no grade.
				if(parameter == null) continue;

				ExcelDefine.MachineryScanLevel machineryScanLevel = ExcelDefine.MachineryScanLevel.Yellow;
				if(partyAverageLevel < parameter.level)
				{
					if((parameter.level - partyAverageLevel) >= globalFieldParam.m_scanRedLevel)
					{
						machineryScanLevel = ExcelDefine.MachineryScanLevel.Red;
					}
				}
				else if(partyAverageLevel > parameter.level)
				{
					if(((partyAverageLevel - parameter.level) >= globalFieldParam.m_scanBlueLevel) && (parameter.enemySetData.m_noScanAnnihilate == false))
					{
						machineryScanLevel = ExcelDefine.MachineryScanLevel.Blue;
					}
				}

				parameter.machineryScanLevel = machineryScanLevel;
			}

			// The icon window coroutine runs on this component, so it stops if this GameObject is
			// destroyed or deactivated.
			StartCoroutine(SingletonMonoBehaviour<UiManager>.instance.CreateScanResultIconWindow(list));
		}

		/// <summary>
		/// 「スキャン」の結果を破棄.
		/// </summary>
		public void ResetMachineryScanResult()
		{
			// Clears every enemy's grade back to None before removing the icon window, undoing
			// SetMachineryScanResult.
			List<FieldCharacter> list = SingletonMonoBehaviour<FieldEnemyManager>.instance.characterList;
			for(int i=0; i<list.Count; ++i)
			{
				EnemyParameter parameter = list[i].GetParameter<EnemyParameter>();
				if(parameter == null) continue;

				parameter.machineryScanLevel = ExcelDefine.MachineryScanLevel.None;
			}

			SingletonMonoBehaviour<UiManager>.instance.DeleteScanResultIconWindow();
		}

		/// <summary>
		/// 「ブースト」が稼働中か判定.
		/// </summary>
		public bool IsMachineryBoost()
		{
			// Boost counts as running while its remaining time is above zero.
			return SingletonMonoBehaviour<SaveDataManager>.instance.machineryBoostTime > 0.0f ? true : false;
		}

		/// <summary>
		/// 「スキャン」の効果時間を取得.
		/// </summary>
		public float GetMachineryScanTime()
		{
			return SingletonMonoBehaviour<SaveDataManager>.instance.machineryScanTime;
		}

		/// <summary>
		/// 「スキャン」の効果時間を設定.
		/// </summary>
		public void SetMachineryScanTime(float time)
		{
			SingletonMonoBehaviour<SaveDataManager>.instance.machineryScanTime = time;
		}

		/// <summary>
		/// 「スキャン」の持続時間を減算.
		/// </summary>
		public void SubMachineryScanTime()
		{
			// Each call takes one frame's scaled delta off the scan time; it does nothing when no
			// scan runs or the scan has no time limit.
			if(IsMachineryScan() == false)
			{
				return;
			}
			
			// 無制限時間判定.
			if(IsMachineryScanLimitless() == true)
			{
				return;
			}

			// Clamped at zero so the time never goes negative. Example: 0.01 left and a 0.016
			// delta gives 0, which ends the scan below.
			SingletonMonoBehaviour<SaveDataManager>.instance.machineryScanTime = Mathf.Max(0.0f, SingletonMonoBehaviour<SaveDataManager>.instance.machineryScanTime - deltaTime);

			// 調査が終了した.
			if(IsMachineryScan() == false)
			{
				// Grades and icons are cleared on the same call that uses up the time.
				ResetMachineryScanResult();
			}
		}
		
		/// <summary>
		/// 「スキャン」が稼働中か判定.
		/// </summary>
		public bool IsMachineryScan()
		{
			// The limitless sentinel counts as an active scan whatever else is stored.
			if(IsMachineryScanLimitless() == true)
			{
				return true;
			}

			return SingletonMonoBehaviour<SaveDataManager>.instance.machineryScanTime > 0.0f ? true : false;
		}

		/// <summary>
		/// 「スキャン」が無制限時間か判定.
		/// </summary>
		public bool IsMachineryScanLimitless()
		{
			// Only the exact value -1 means no time limit; other negative values count as an
			// inactive scan.
			return SingletonMonoBehaviour<SaveDataManager>.instance.machineryScanTime == -1.0f ? true : false;
		}

		/// <summary>
		/// エリアIDを設定.
		/// </summary>
		public void SetAreaId(int areaId)
		{
			// Repeating the current id does nothing, so the announce window opens once per area
			// change. After ClearAreaId, entering the same area again announces again.
			if(m_areaId == areaId)
			{
				return;
			}

			m_areaId = areaId;

			// The announce window opens before the save data records the new area.
			SingletonMonoBehaviour<UiManager>.instance.uiAnnounceWindow.Open();

			SingletonMonoBehaviour<SaveDataManager>.instance.SetAreaIn(areaId);
		}

		/// <summary>
		/// エリアIDを取得.
		/// </summary>
		public int GetAreaId()
		{
			// Off the world map with an active floor, the floor's area wins, or 9 in extra
			// dungeons and the colosseum; otherwise the id from SetAreaId is returned.
			int areaId = m_areaId;
			if(SceneChangeManager.isWorldMap == false && activeFloorData != null)
			{
				if(ExDungeonDataManager.IsExDungeon() == true || ColosseumDataManager.IsColosseum() == true)
				{
					areaId = 9;
				}
				else
				{
					areaId = activeFloorData.m_areaId;
				}
			}

			return areaId;
		}

		/// <summary>
		/// ムーンエリアID判定.
		/// </summary>
		public bool IsMoonAreaId()
		{
			// Compares the scene name with its suffix removed, so day, night and any-time variants
			// of the same map all match.
			string sceneName = GetPlacementSceneName(SceneChangeManager.currentSceneName);
			if(sceneName == "ma_0403_01" && SingletonMonoBehaviour<SaveDataManager>.instance.scenarioProgress >= 430265)
			{
				return true;
			}
			if(sceneName == "ma_0404_01" && SingletonMonoBehaviour<SaveDataManager>.instance.GetEventValue(2047) > 0)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// エリアIDを破棄.
		/// </summary>
		public void ClearAreaId()
		{
			// Resets to 0 without an announcement or save update.
			m_areaId = 0;
		}

		/// <summary>
		/// FloorDataを設定
		/// </summary>
		public void SetActiveFloorData(string sceneName)
		{
			// Both rows are cleared first, so a scene with no matching row leaves them null and
			// skips every camera and state change below.
			m_activeFloorData = null;
			m_activeGroundData = null;

			List<MstFloorData.Param> list = SingletonMonoBehaviour<MasterDataManager>.instance.GetFloorDataList(sceneName);
			if(list == null || list.Count <= 0) return;

			int scenarioProgress = SingletonMonoBehaviour<SaveDataManager>.instance.scenarioProgress;

			MstFloorData.Param floorParam = null;
			// The first row whose progress window and enable flag match wins, so row order in
			// master data decides between overlapping windows.
			for(int i=0; i<list.Count; ++i)
			{
				MstFloorData.Param param = list[i];

				int minProgress = param.m_minProgress;
				int maxProgress = param.m_maxProgress;

				// A positive min and max give an inclusive window; only a positive min gives a
				// lower bound; only a positive max gives an upper bound; neither means no limit.
				// Example: min 100 and max 200 accept progress 150 and skip 250.
				if(minProgress > 0)
				{
					if(maxProgress > 0)
					{
						if(scenarioProgress < minProgress || scenarioProgress > maxProgress)
						{
							continue;
						}
					}
					else
					{
						if(scenarioProgress < minProgress)
						{
							continue;
						}
					}
				}
				if(maxProgress > 0 && minProgress <= 0)
				{
					if(scenarioProgress > maxProgress)
					{
						continue;
					}
				}
				// A row with an enable flag is used only once that event value is at least 1.
				if(param.m_enableFlag.IsNullOrEmpty() == false)
				{
					int eventValue = SingletonMonoBehaviour<SaveDataManager>.instance.GetEventValue(param.m_enableFlag);
					if(eventValue < 1)
					{
						continue;
					}
				}

				floorParam = param;
				break;
			}
			if(floorParam == null)
			{
				return;
			}

			// Outside the colosseum the floor may force the machinery state: CharacterOnly sets
			// Deplaning and MachineryOnly sets Boarding. Other conditions, and the colosseum,
			// leave the saved state alone.
			if(ColosseumDataManager.IsColosseum() == true)
			{
			}
			else
			{
				switch((ExcelDefine.MachineryCondition)floorParam.m_machineryCondition)
				{
					case ExcelDefine.MachineryCondition.CharacterOnly:
						SetMachineryState(MachineryState.Deplaning);
						break;
					case ExcelDefine.MachineryCondition.MachineryOnly:
						SetMachineryState(MachineryState.Boarding);
						break;
				}
			}

			// The camera is reset first so each floor override starts from the defaults rather
			// than from the previous floor's values.
			SingletonMonoBehaviour<MainCameraManager>.instance.ResetParameter();

			Vector3 cameraOffset = SingletonMonoBehaviour<MainCameraManager>.instance.traceOffset;
			// A zero offset on an axis keeps the default for that axis. Example: floor offsets (0,
			// 3, 0) change only y.
			cameraOffset.x = (floorParam.m_cameraOffsetX == 0.0f) ? cameraOffset.x : floorParam.m_cameraOffsetX;		cameraOffset.y = (floorParam.m_cameraOffsetY == 0.0f) ? cameraOffset.y : floorParam.m_cameraOffsetY;		cameraOffset.z = (floorParam.m_cameraOffsetZ == 0.0f) ? cameraOffset.z : floorParam.m_cameraOffsetZ;
			SingletonMonoBehaviour<MainCameraManager>.instance.traceOffset = cameraOffset;

			Vector3 cameraAngle = SingletonMonoBehaviour<MainCameraManager>.instance.cameraAngle;
			// For angles the keep-default marker is 9999 rather than zero, so a zero angle can be
			// set on purpose.
			cameraAngle.x = (floorParam.m_cameraAngleX == 9999.0f) ? cameraAngle.x : floorParam.m_cameraAngleX;		cameraAngle.y = (floorParam.m_cameraAngleY == 9999.0f) ? cameraAngle.y : floorParam.m_cameraAngleY;		cameraAngle.z = (floorParam.m_cameraAngleZ == 9999.0f) ? cameraAngle.z : floorParam.m_cameraAngleZ;
			SingletonMonoBehaviour<MainCameraManager>.instance.cameraAngle = cameraAngle;

			// Distance, field of view and far clip are applied only when positive; zero or
			// negative keeps the camera's value.
			if(floorParam.m_cameraDistance > 0.0f)
			{
				SingletonMonoBehaviour<MainCameraManager>.instance.SetTraceDistance(floorParam.m_cameraDistance, 0.0f);
			}

			if(floorParam.m_fieldOfView > 0.0f)
			{
				SingletonMonoBehaviour<MainCameraManager>.instance.SetFieldOfView(floorParam.m_fieldOfView);
			}

			if(floorParam.m_farClipPlane > 0.0f)
			{
				SingletonMonoBehaviour<MainCameraManager>.instance.SetFarClipPlane(floorParam.m_farClipPlane);
			}

			m_activeGroundData = SingletonMonoBehaviour<MasterDataManager>.instance.GetGroundData(floorParam.m_groundId);

			// Auto shake starts only when both time and amplitude are positive.
			if(floorParam.m_autoShakeTime > 0.0f && floorParam.m_autoShakeAmplitude > 0.0f)
			{
				SingletonMonoBehaviour<MainCameraManager>.instance.SetAutoShake(floorParam.m_autoShakeTime, floorParam.m_autoShakeAmplitude);
			}

			if(floorParam.m_fogParameterName.IsNullOrEmpty() == false)
			{
				// The fog blend runs as a coroutine on this component.
				StartCoroutine(RenderUtility.BlendFogSubParameterCoroutine(0.0f, floorParam.m_fogParameterName));
			}

			// Assigned last, so activeFloorData still reads null while the machinery and camera
			// steps above run.
			m_activeFloorData = floorParam;
		}

		/// <summary>
		/// Ship移動判定.
		/// </summary>
		public bool IsEnableShip()
		{
			// The ship is allowed only on the first world map and only once event value 2001 is
			// positive.
			if(SceneChangeManager.isWorldMap == false)
			{
				return false;
			}
			if(SceneChangeManager.isWorldMap2 == true)
			{
				return false;
			}

			bool enable = false;
			if(SingletonMonoBehaviour<SaveDataManager>.instance.GetEventValue(2001) > 0)
			{
                enable = true;
			}
			return enable;
		}

		/// <summary>
		/// AirShip呼び出し判定.
		/// </summary>
		public bool IsEnableAirshipCall()
		{
			// Unlike ship travel, airship calls work on either world map, but need a spawned
			// airship and the airship call artifact flag.
			if(SceneChangeManager.isWorldMap == false)
			{
				return false;
			}
			if(SingletonMonoBehaviour<FieldGimmickManager>.instance.airShip == null)
			{
				return false;
			}
			if(SingletonMonoBehaviour<GenerateSystemManager>.instance.IsEnableArtifactFlag(EventValue.FIELD_AIRSHIP_CALL_ENABLE) == false) return false;

			return true;
		}

		/// <summary>
		/// AirShip移動判定.
		/// </summary>
		public bool IsEnableAirshipMoon()
		{
			// Flying to the moon needs the first world map and a positive event value 2004.
			if(SceneChangeManager.isWorldMap == false)
			{
				return false;
			}
			if(SceneChangeManager.isWorldMap2 == true)
			{
				return false;
			}

			if(SingletonMonoBehaviour<SaveDataManager>.instance.GetEventValue(2004) <= 0)
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// AirShip見た目取得.
		/// </summary>
		public string GetAirshipGimmickId()
		{
			// Event value 2003 takes precedence over 2002; when neither is positive the result is
			// an empty string.
			string gimmickId = String.Empty;
			
			if(SingletonMonoBehaviour<SaveDataManager>.instance.GetEventValue(2003) > 0)
			{
				gimmickId = "ASP_0002";
			}
			else if(SingletonMonoBehaviour<SaveDataManager>.instance.GetEventValue(2002) > 0)
			{
				gimmickId = "ASP_0001";
			}
			return gimmickId;
		}

		/// <summary>
		/// エアシップ名を設定.
		/// </summary>
		public void SetAirshipName(string airshipName)
		{
			// Stores the name as given; GetAirshipName falls back to a text entry while it is
			// empty.
			SingletonMonoBehaviour<SaveDataManager>.instance.airshipName = airshipName;
		}

		/// <summary>
		/// エアシップ名を取得.
		/// </summary>
		public string GetAirshipName()
		{
			// An unset or empty name falls back to the unique text name for "CP_0101".
			if(SingletonMonoBehaviour<SaveDataManager>.instance.airshipName.IsNullOrEmpty() == true)
			{
				return SingletonMonoBehaviour<MasterDataManager>.instance.GetUniqueTextName("CP_0101");
			}
			return SingletonMonoBehaviour<SaveDataManager>.instance.airshipName;
		}

		/// <summary>
		/// 食べ物アイテムを設定.
		/// </summary>
		public void SetFoodItemId(string itemId, bool isArtifactCorrect = false, int effectCount = 1)
		{
			// Returns without touching save data when the id is empty, the item is unknown, or it
			// has no consumption parameter.
			if(itemId.IsNullOrEmpty() == true) return;
			Item item = SingletonMonoBehaviour<ItemManager>.instance.GetItem(itemId);
			if(item == null) return;
			ItemConsumptionParameter itemParameter = item.GetParameter<ItemConsumptionParameter>();
			if(itemParameter == null) return;

			// The item and its effect count are saved, and the food achievement runs, before any
			// buffs are gathered.
			SingletonMonoBehaviour<SaveDataManager>.instance.SetFoodItemId(itemId, effectCount);
			
			// The callback sets one of event values 2016, 2017 or 2018 when the food id is one of
			// the three achievement constants.
			SingletonMonoBehaviour<AchievementManager>.instance.OpenFood(itemId,
																			(string foodItemId) => {
																				if(foodItemId == AchievementManager.ITEM_ID_FOOD_01)
																				{
																					SingletonMonoBehaviour<SaveDataManager>.instance.SetEventValue(2016, 1);
																				}
																				else if(foodItemId == AchievementManager.ITEM_ID_FOOD_02)
																				{
																					SingletonMonoBehaviour<SaveDataManager>.instance.SetEventValue(2017, 1);
																				}
																				else if(foodItemId == AchievementManager.ITEM_ID_FOOD_03)
																				{
																					SingletonMonoBehaviour<SaveDataManager>.instance.SetEventValue(2018, 1);
																				}
																			});

			MstItemConsumptionData.Param param = itemParameter.masterData;
			List<MstBuffData.Param> mstParamList = new List<MstBuffData.Param>(4);
			// Gathers the rows of every non-empty buff id; ids with no master rows are skipped.
			for(int i=0; i<param.m_buffId.Length; ++i)
			{
				if(param.m_buffId[i].IsNullOrEmpty()) continue;
				List<MstBuffData.Param> mstBuffDataList = SingletonMonoBehaviour<MasterDataManager>.instance.GetBuffData(param.m_buffId[i]);
				if(mstBuffDataList == null) continue;
				mstParamList.AddRange(mstBuffDataList);
			}
			// With no buff rows, players keep whatever food buff they already had.
			if(mstParamList.IsNullOrEmpty() == true) return;

			// One BuffDebuffParameter instance is built and passed to every player parameter in
			// save data, not only to party members.
			BuffDebuffParameter buffDebuffParameter = new BuffDebuffParameter(mstParamList);
			List<PlayerParameter> list = SingletonMonoBehaviour<SaveDataManager>.instance.playerParameterList;
			for(int i=0; i<list.Count; ++i)
			{
				list[i].SetFoodBuff(buffDebuffParameter, isArtifactCorrect);
			}
		}
		/// <summary>
		/// 食べ物アイテムを取得.
		/// </summary>
		public string GetFoodItemId()
		{
			return SingletonMonoBehaviour<SaveDataManager>.instance.GetFoodItemId();
		}
		
		/// <summary>
		/// 食べ物アイテムの効果回数を減らす.
		/// </summary>
		public void SubFoodEffectCount()
		{
			// The save manager lowers the count first; buffs are cleared only once it reports no
			// food item left.
			SingletonMonoBehaviour<SaveDataManager>.instance.SubFoodEffectCount();
			
			string itemId = GetFoodItemId();
			if(itemId.IsNullOrEmpty() == false)
			{
				return;
			}
			
			// Reached only when no food item remains, so every player parameter loses its food
			// buff at once.
			List<PlayerParameter> list = SingletonMonoBehaviour<SaveDataManager>.instance.playerParameterList;
			for(int i=0; i<list.Count; ++i)
			{
				list[i].ClearFoodBuff();
			}
		}

		/// <summary>
		/// タイトルのデフォルトBGMを取得
		/// </summary>
		public string GetDefaultTitleBgmId()
		{
			return "BGM_045";
		}

		/// <summary>
		/// フィールドのデフォルトBGMを取得
		/// </summary>
		public string GetDefaultFieldBgmId()
		{
			// The base track depends on the world map; an active floor's day or night track
			// replaces it when that field is not empty.
			string id = (SceneChangeManager.isWorldMap == false) ? "BGM_022" : "BGM_012";
			
			if(activeFloorData != null)
			{
				switch(GetFTimeZone())
				{
					case FTimeZone.Noon:
						if(!activeFloorData.m_dayBgmId.IsNullOrEmpty())
						{
							id = activeFloorData.m_dayBgmId;
						}
						break;
					case FTimeZone.Night:
						if(!activeFloorData.m_nightBgmId.IsNullOrEmpty())
						{
							id = activeFloorData.m_nightBgmId;
						}
						break;
				}
			}

			return id;
		}

		/// <summary>
		/// Shipのデフォルトを取得
		/// </summary>
		public string GetDefaultShipBgmId()
		{
			return "BGM_015";
		}

		/// <summary>
		/// Airshipのデフォルトを取得
		/// </summary>
		public string GetDefaultAirshipBgmId()
		{
			return "BGM_016";
		}

		/// <summary>
		/// フィールドの環境音のデフォルトを取得
		/// </summary>
		public string GetDefaultFieldEnvironmentBgmId()
		{
			// Empty string without an active floor; with one, the floor's value is returned as is,
			// which may also be empty.
			return activeFloorData == null ? String.Empty : activeFloorData.m_environmentBgmId;
		}

		/// <summary>
		/// 戦闘のデフォルトを取得
		/// </summary>
		public string GetDefaultBattleBgmId(bool rare)
		{
			// Normal battles and rare battles use two fixed ids.
			string id = (rare == false) ? "BGM_010" : "BGM_047";
			return id;
		}

		/// <summary>
		/// 敵追跡SE停止フラグ.
		/// </summary>
		public bool IsAutoStopEnvironmentBgm()
		{
			// Returns false while event value 2010 is positive, true otherwise.
			if(SingletonMonoBehaviour<SaveDataManager>.instance.GetEventValue(2010) > 0)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// 強制敵追跡SE停止フラグを設定.
		/// </summary>
		public void SetDisableSignalSe(bool value)
		{
			// Set here and read by IsDisableSignalSe; nothing in this class sets it automatically.
			m_disableSignalSe = value;
		}

		/// <summary>
		/// 強制敵追跡SE停止判定.
		/// </summary>
		public bool IsDisableSignalSe()
		{
			return m_disableSignalSe;
		}

		/// <summary>
		/// キーマップ(Circle)を取得.
		/// </summary>
		public InputDeviceManager.KeyMap GetCircle()
		{
			// Each slot getter reads one fixed index of the saved key map array, from Circle at 0
			// through KeyP at 24; IsInputButton and IsRepeatButton rely on this order.
			return SingletonMonoBehaviour<SaveDataManager>.instance.GetConfig().m_keyMap[0];
		}

		/// <summary>
		/// キーマップ(Cross)を取得.
		/// </summary>
		public InputDeviceManager.KeyMap GetCross()
		{
			return SingletonMonoBehaviour<SaveDataManager>.instance.GetConfig().m_keyMap[1];
		}
		/// <summary>
		/// キーマップ(Square)を取得.
		/// </summary>
		public InputDeviceManager.KeyMap GetSquare()
		{
			return SingletonMonoBehaviour<SaveDataManager>.instance.GetConfig().m_keyMap[2];
		}
		/// <summary>
		/// キーマップ(Triangle)を取得.
		/// </summary>
		public InputDeviceManager.KeyMap GetTriangle()
		{
			return SingletonMonoBehaviour<SaveDataManager>.instance.GetConfig().m_keyMap[3];
		}
		/// <summary>
		/// キーマップ(L1)を取得.
		/// </summary>
		public InputDeviceManager.KeyMap GetL1()
		{
			return SingletonMonoBehaviour<SaveDataManager>.instance.GetConfig().m_keyMap[4];
		}
		/// <summary>
		/// キーマップ(R1)を取得.
		/// </summary>
		public InputDeviceManager.KeyMap GetR1()
		{
			return SingletonMonoBehaviour<SaveDataManager>.instance.GetConfig().m_keyMap[5];
		}
		/// <summary>
		/// キーマップ(L2)を取得.
		/// </summary>
		public InputDeviceManager.KeyMap GetL2()
		{
			return SingletonMonoBehaviour<SaveDataManager>.instance.GetConfig().m_keyMap[6];
		}
		/// <summary>
		/// キーマップ(R2)を取得.
		/// </summary>
		public InputDeviceManager.KeyMap GetR2()
		{
			return SingletonMonoBehaviour<SaveDataManager>.instance.GetConfig().m_keyMap[7];
		}
		/// <summary>
		/// キーマップ(Start)を取得.
		/// </summary>
		public InputDeviceManager.KeyMap GetStart()
		{
			return SingletonMonoBehaviour<SaveDataManager>.instance.GetConfig().m_keyMap[8];
		}
		/// <summary>
		/// キーマップ(KeyW)を取得.
		/// </summary>
		public InputDeviceManager.KeyMap GetKeyW()
		{
			return SingletonMonoBehaviour<SaveDataManager>.instance.GetConfig().m_keyMap[9];
		}
		/// <summary>
		/// キーマップ(KeyD)を取得.
		/// </summary>
		public InputDeviceManager.KeyMap GetKeyD()
		{
			return SingletonMonoBehaviour<SaveDataManager>.instance.GetConfig().m_keyMap[10];
		}
		/// <summary>
		/// キーマップ(KeyA)を取得.
		/// </summary>
		public InputDeviceManager.KeyMap GetKeyA()
		{
			return SingletonMonoBehaviour<SaveDataManager>.instance.GetConfig().m_keyMap[11];
		}
		/// <summary>
		/// キーマップ(KeyS)を取得.
		/// </summary>
		public InputDeviceManager.KeyMap GetKeyS()
		{
			return SingletonMonoBehaviour<SaveDataManager>.instance.GetConfig().m_keyMap[12];
		}
		/// <summary>
		/// キーマップ(KeySpace)を取得.
		/// </summary>
		public InputDeviceManager.KeyMap GetKeySpace()
		{
			return SingletonMonoBehaviour<SaveDataManager>.instance.GetConfig().m_keyMap[13];
		}
		/// <summary>
		/// キーマップ(KeyK)を取得.
		/// </summary>
		public InputDeviceManager.KeyMap GetKeyK()
		{
			return SingletonMonoBehaviour<SaveDataManager>.instance.GetConfig().m_keyMap[14];
		}
		/// <summary>
		/// キーマップ(KeyJ)を取得.
		/// </summary>
		public InputDeviceManager.KeyMap GetKeyJ()
		{
			return SingletonMonoBehaviour<SaveDataManager>.instance.GetConfig().m_keyMap[15];
		}
		/// <summary>
		/// キーマップ(KeyH)を取得.
		/// </summary>
		public InputDeviceManager.KeyMap GetKeyH()
		{
			return SingletonMonoBehaviour<SaveDataManager>.instance.GetConfig().m_keyMap[16];
		}
		/// <summary>
		/// キーマップ(KeyI)を取得.
		/// </summary>
		public InputDeviceManager.KeyMap GetKeyI()
		{
			return SingletonMonoBehaviour<SaveDataManager>.instance.GetConfig().m_keyMap[17];
		}
		/// <summary>
		/// キーマップ(KeyU)を取得.
		/// </summary>
		public InputDeviceManager.KeyMap GetKeyU()
		{
			return SingletonMonoBehaviour<SaveDataManager>.instance.GetConfig().m_keyMap[18];
		}
		/// <summary>
		/// キーマップ(KeyO)を取得.
		/// </summary>
		public InputDeviceManager.KeyMap GetKeyO()
		{
			return SingletonMonoBehaviour<SaveDataManager>.instance.GetConfig().m_keyMap[19];
		}
		/// <summary>
		/// キーマップ(KeyY)を取得.
		/// </summary>
		public InputDeviceManager.KeyMap GetKeyY()
		{
			return SingletonMonoBehaviour<SaveDataManager>.instance.GetConfig().m_keyMap[20];
		}
		/// <summary>
		/// キーマップ(Key1)を取得.
		/// </summary>
		public InputDeviceManager.KeyMap GetKey1()
		{
			return SingletonMonoBehaviour<SaveDataManager>.instance.GetConfig().m_keyMap[21];
		}
		/// <summary>
		/// キーマップ(KeyM)を取得.
		/// </summary>
		public InputDeviceManager.KeyMap GetKeyM()
		{
			return SingletonMonoBehaviour<SaveDataManager>.instance.GetConfig().m_keyMap[22];
		}
		/// <summary>
		/// キーマップ(KeyN)を取得.
		/// </summary>
		public InputDeviceManager.KeyMap GetKeyN()
		{
			return SingletonMonoBehaviour<SaveDataManager>.instance.GetConfig().m_keyMap[23];
		}
		/// <summary>
		/// キーマップ(KeyP)を取得.
		/// </summary>
		public InputDeviceManager.KeyMap GetKeyP()
		{
			return SingletonMonoBehaviour<SaveDataManager>.instance.GetConfig().m_keyMap[24];
		}

		/// <summary>
		/// キーコンフィグに設定されているボタンによる入力判定.
		/// </summary>
		public bool IsInputButton(KeyConfig keyConfig)
		{
			// Two steps: the logical slot is turned into the physical key the player assigned in
			// the config, then that key's press state for this frame is read. Example: if the
			// Circle slot is assigned to Cross, isInputAction reads the Cross press.
			InputDeviceManager.KeyMap keyMap = InputDeviceManager.KeyMap.Invalid;
			switch(keyConfig)
			{
				case KeyConfig.Circle: keyMap = GetCircle(); break;
				case KeyConfig.Cross: keyMap = GetCross(); break;
				case KeyConfig.Square: keyMap = GetSquare(); break;
				case KeyConfig.Triangle: keyMap = GetTriangle(); break;
				case KeyConfig.L1: keyMap = GetL1(); break;
				case KeyConfig.R1: keyMap = GetR1(); break;
				case KeyConfig.L2: keyMap = GetL2(); break;
				case KeyConfig.R2: keyMap = GetR2(); break;
				case KeyConfig.Start: keyMap = GetStart(); break;
				case KeyConfig.KeyW: keyMap = GetKeyW(); break;
				case KeyConfig.KeyD: keyMap = GetKeyD(); break;
				case KeyConfig.KeyA: keyMap = GetKeyA(); break;
				case KeyConfig.KeyS: keyMap = GetKeyS(); break;
				case KeyConfig.KeySpace: keyMap = GetKeySpace(); break;
				case KeyConfig.KeyK: keyMap = GetKeyK(); break;
				case KeyConfig.KeyJ: keyMap = GetKeyJ(); break;
				case KeyConfig.KeyH: keyMap = GetKeyH(); break;
				case KeyConfig.KeyI: keyMap = GetKeyI(); break;
				case KeyConfig.KeyU: keyMap = GetKeyU(); break;
				case KeyConfig.KeyO: keyMap = GetKeyO(); break;
				case KeyConfig.KeyY: keyMap = GetKeyY(); break;
				case KeyConfig.Key1: keyMap = GetKey1(); break;
				case KeyConfig.KeyM: keyMap = GetKeyM(); break;
				case KeyConfig.KeyN: keyMap = GetKeyN(); break;
				case KeyConfig.KeyP: keyMap = GetKeyP(); break;
			}

			bool result = false;
			// Pad buttons use InputDeviceManager's press properties and keyboard keys use
			// IsDownKeyCode; an Invalid or unlisted key map returns false.
			switch(keyMap)
			{
				case InputDeviceManager.KeyMap.Circle: result = SingletonMonoBehaviour<InputDeviceManager>.instance.isInputCircle; break;
				case InputDeviceManager.KeyMap.Cross: result = SingletonMonoBehaviour<InputDeviceManager>.instance.isInputCross; break;
				case InputDeviceManager.KeyMap.Square: result = SingletonMonoBehaviour<InputDeviceManager>.instance.isInputSquare; break;
				case InputDeviceManager.KeyMap.Triangle: result = SingletonMonoBehaviour<InputDeviceManager>.instance.isInputTriangle; break;
				case InputDeviceManager.KeyMap.L1: result = SingletonMonoBehaviour<InputDeviceManager>.instance.isInputL1; break;
				case InputDeviceManager.KeyMap.R1: result = SingletonMonoBehaviour<InputDeviceManager>.instance.isInputR1; break;
				case InputDeviceManager.KeyMap.L2: result = SingletonMonoBehaviour<InputDeviceManager>.instance.isInputL2; break;
				case InputDeviceManager.KeyMap.R2: result = SingletonMonoBehaviour<InputDeviceManager>.instance.isInputR2; break;
				case InputDeviceManager.KeyMap.Start: result = SingletonMonoBehaviour<InputDeviceManager>.instance.isInputStart; break;
				case InputDeviceManager.KeyMap.KeyA: result = SingletonMonoBehaviour<InputDeviceManager>.instance.IsDownKeyCode(KeyCode.A); break;
				case InputDeviceManager.KeyMap.KeyB: result = SingletonMonoBehaviour<InputDeviceManager>.instance.IsDownKeyCode(KeyCode.B); break;
				case InputDeviceManager.KeyMap.KeyC: result = SingletonMonoBehaviour<InputDeviceManager>.instance.IsDownKeyCode(KeyCode.C); break;
				case InputDeviceManager.KeyMap.KeyD: result = SingletonMonoBehaviour<InputDeviceManager>.instance.IsDownKeyCode(KeyCode.D); break;
				case InputDeviceManager.KeyMap.KeyE: result = SingletonMonoBehaviour<InputDeviceManager>.instance.IsDownKeyCode(KeyCode.E); break;
				case InputDeviceManager.KeyMap.KeyF: result = SingletonMonoBehaviour<InputDeviceManager>.instance.IsDownKeyCode(KeyCode.F); break;
				case InputDeviceManager.KeyMap.KeyG: result = SingletonMonoBehaviour<InputDeviceManager>.instance.IsDownKeyCode(KeyCode.G); break;
				case InputDeviceManager.KeyMap.KeyH: result = SingletonMonoBehaviour<InputDeviceManager>.instance.IsDownKeyCode(KeyCode.H); break;
				case InputDeviceManager.KeyMap.KeyI: result = SingletonMonoBehaviour<InputDeviceManager>.instance.IsDownKeyCode(KeyCode.I); break;
				case InputDeviceManager.KeyMap.KeyJ: result = SingletonMonoBehaviour<InputDeviceManager>.instance.IsDownKeyCode(KeyCode.J); break;
				case InputDeviceManager.KeyMap.KeyK: result = SingletonMonoBehaviour<InputDeviceManager>.instance.IsDownKeyCode(KeyCode.K); break;
				case InputDeviceManager.KeyMap.KeyL: result = SingletonMonoBehaviour<InputDeviceManager>.instance.IsDownKeyCode(KeyCode.L); break;
				case InputDeviceManager.KeyMap.KeyM: result = SingletonMonoBehaviour<InputDeviceManager>.instance.IsDownKeyCode(KeyCode.M); break;
				case InputDeviceManager.KeyMap.KeyN: result = SingletonMonoBehaviour<InputDeviceManager>.instance.IsDownKeyCode(KeyCode.N); break;
				case InputDeviceManager.KeyMap.KeyO: result = SingletonMonoBehaviour<InputDeviceManager>.instance.IsDownKeyCode(KeyCode.O); break;
				case InputDeviceManager.KeyMap.KeyP: result = SingletonMonoBehaviour<InputDeviceManager>.instance.IsDownKeyCode(KeyCode.P); break;
				case InputDeviceManager.KeyMap.KeyQ: result = SingletonMonoBehaviour<InputDeviceManager>.instance.IsDownKeyCode(KeyCode.Q); break;
				case InputDeviceManager.KeyMap.KeyR: result = SingletonMonoBehaviour<InputDeviceManager>.instance.IsDownKeyCode(KeyCode.R); break;
				case InputDeviceManager.KeyMap.KeyS: result = SingletonMonoBehaviour<InputDeviceManager>.instance.IsDownKeyCode(KeyCode.S); break;
				case InputDeviceManager.KeyMap.KeyT: result = SingletonMonoBehaviour<InputDeviceManager>.instance.IsDownKeyCode(KeyCode.T); break;
				case InputDeviceManager.KeyMap.KeyU: result = SingletonMonoBehaviour<InputDeviceManager>.instance.IsDownKeyCode(KeyCode.U); break;
				case InputDeviceManager.KeyMap.KeyV: result = SingletonMonoBehaviour<InputDeviceManager>.instance.IsDownKeyCode(KeyCode.V); break;
				case InputDeviceManager.KeyMap.KeyW: result = SingletonMonoBehaviour<InputDeviceManager>.instance.IsDownKeyCode(KeyCode.W); break;
				case InputDeviceManager.KeyMap.KeyX: result = SingletonMonoBehaviour<InputDeviceManager>.instance.IsDownKeyCode(KeyCode.X); break;
				case InputDeviceManager.KeyMap.KeyY: result = SingletonMonoBehaviour<InputDeviceManager>.instance.IsDownKeyCode(KeyCode.Y); break;
				case InputDeviceManager.KeyMap.KeyZ: result = SingletonMonoBehaviour<InputDeviceManager>.instance.IsDownKeyCode(KeyCode.Z); break;
				case InputDeviceManager.KeyMap.Key0: result = SingletonMonoBehaviour<InputDeviceManager>.instance.IsDownKeyCode(KeyCode.Alpha0); break;
				case InputDeviceManager.KeyMap.Key1: result = SingletonMonoBehaviour<InputDeviceManager>.instance.IsDownKeyCode(KeyCode.Alpha1); break;
				case InputDeviceManager.KeyMap.Key2: result = SingletonMonoBehaviour<InputDeviceManager>.instance.IsDownKeyCode(KeyCode.Alpha2); break;
				case InputDeviceManager.KeyMap.Key3: result = SingletonMonoBehaviour<InputDeviceManager>.instance.IsDownKeyCode(KeyCode.Alpha3); break;
				case InputDeviceManager.KeyMap.Key4: result = SingletonMonoBehaviour<InputDeviceManager>.instance.IsDownKeyCode(KeyCode.Alpha4); break;
				case InputDeviceManager.KeyMap.Key5: result = SingletonMonoBehaviour<InputDeviceManager>.instance.IsDownKeyCode(KeyCode.Alpha5); break;
				case InputDeviceManager.KeyMap.Key6: result = SingletonMonoBehaviour<InputDeviceManager>.instance.IsDownKeyCode(KeyCode.Alpha6); break;
				case InputDeviceManager.KeyMap.Key7: result = SingletonMonoBehaviour<InputDeviceManager>.instance.IsDownKeyCode(KeyCode.Alpha7); break;
				case InputDeviceManager.KeyMap.Key8: result = SingletonMonoBehaviour<InputDeviceManager>.instance.IsDownKeyCode(KeyCode.Alpha8); break;
				case InputDeviceManager.KeyMap.Key9: result = SingletonMonoBehaviour<InputDeviceManager>.instance.IsDownKeyCode(KeyCode.Alpha9); break;
				case InputDeviceManager.KeyMap.KeySpace: result = SingletonMonoBehaviour<InputDeviceManager>.instance.IsDownKeyCode(KeyCode.Space); break;
				// KeyEnter maps to the numeric keypad Enter, not the main Return key.
				case InputDeviceManager.KeyMap.KeyEnter: result = SingletonMonoBehaviour<InputDeviceManager>.instance.IsDownKeyCode(KeyCode.KeypadEnter); break;
			}

			return result;
		}
		/// <summary>
		/// キーコンフィグに設定されているボタンによる入力判定(リピート).
		/// </summary>
		public bool IsRepeatButton(KeyConfig keyConfig)
		{
			// Same slot lookup as IsInputButton, but reads the repeat properties for pad buttons
			// and IsKeyCode for keyboard keys.
			InputDeviceManager.KeyMap keyMap = InputDeviceManager.KeyMap.Invalid;
			switch(keyConfig)
			{
				case KeyConfig.Circle: keyMap = GetCircle(); break;
				case KeyConfig.Cross: keyMap = GetCross(); break;
				case KeyConfig.Square: keyMap = GetSquare(); break;
				case KeyConfig.Triangle: keyMap = GetTriangle(); break;
				case KeyConfig.L1: keyMap = GetL1(); break;
				case KeyConfig.R1: keyMap = GetR1(); break;
				case KeyConfig.L2: keyMap = GetL2(); break;
				case KeyConfig.R2: keyMap = GetR2(); break;
				case KeyConfig.Start: keyMap = GetStart(); break;
				case KeyConfig.KeyW: keyMap = GetKeyW(); break;
				case KeyConfig.KeyD: keyMap = GetKeyD(); break;
				case KeyConfig.KeyA: keyMap = GetKeyA(); break;
				case KeyConfig.KeyS: keyMap = GetKeyS(); break;
				case KeyConfig.KeySpace: keyMap = GetKeySpace(); break;
				case KeyConfig.KeyK: keyMap = GetKeyK(); break;
				case KeyConfig.KeyJ: keyMap = GetKeyJ(); break;
				case KeyConfig.KeyH: keyMap = GetKeyH(); break;
				case KeyConfig.KeyI: keyMap = GetKeyI(); break;
				case KeyConfig.KeyU: keyMap = GetKeyU(); break;
				case KeyConfig.KeyO: keyMap = GetKeyO(); break;
				case KeyConfig.KeyY: keyMap = GetKeyY(); break;
				case KeyConfig.Key1: keyMap = GetKey1(); break;
				case KeyConfig.KeyM: keyMap = GetKeyM(); break;
				case KeyConfig.KeyN: keyMap = GetKeyN(); break;
				case KeyConfig.KeyP: keyMap = GetKeyP(); break;
			}

			bool result = false;
			switch(keyMap)
			{
				case InputDeviceManager.KeyMap.Circle: result = SingletonMonoBehaviour<InputDeviceManager>.instance.isRepeatCircle; break;
				case InputDeviceManager.KeyMap.Cross: result = SingletonMonoBehaviour<InputDeviceManager>.instance.isRepeatCross; break;
				case InputDeviceManager.KeyMap.Square: result = SingletonMonoBehaviour<InputDeviceManager>.instance.isRepeatSquare; break;
				case InputDeviceManager.KeyMap.Triangle: result = SingletonMonoBehaviour<InputDeviceManager>.instance.isRepeatTriangle; break;
				case InputDeviceManager.KeyMap.L1: result = SingletonMonoBehaviour<InputDeviceManager>.instance.isRepeatL1; break;
				case InputDeviceManager.KeyMap.R1: result = SingletonMonoBehaviour<InputDeviceManager>.instance.isRepeatR1; break;
				case InputDeviceManager.KeyMap.L2: result = SingletonMonoBehaviour<InputDeviceManager>.instance.isRepeatL2; break;
				case InputDeviceManager.KeyMap.R2: result = SingletonMonoBehaviour<InputDeviceManager>.instance.isRepeatR2; break;
				case InputDeviceManager.KeyMap.Start: result = SingletonMonoBehaviour<InputDeviceManager>.instance.isRepeatStart; break;
				case InputDeviceManager.KeyMap.KeyA: result = SingletonMonoBehaviour<InputDeviceManager>.instance.IsKeyCode(KeyCode.A); break;
				case InputDeviceManager.KeyMap.KeyB: result = SingletonMonoBehaviour<InputDeviceManager>.instance.IsKeyCode(KeyCode.B); break;
				case InputDeviceManager.KeyMap.KeyC: result = SingletonMonoBehaviour<InputDeviceManager>.instance.IsKeyCode(KeyCode.C); break;
				case InputDeviceManager.KeyMap.KeyD: result = SingletonMonoBehaviour<InputDeviceManager>.instance.IsKeyCode(KeyCode.D); break;
				case InputDeviceManager.KeyMap.KeyE: result = SingletonMonoBehaviour<InputDeviceManager>.instance.IsKeyCode(KeyCode.E); break;
				case InputDeviceManager.KeyMap.KeyF: result = SingletonMonoBehaviour<InputDeviceManager>.instance.IsKeyCode(KeyCode.F); break;
				case InputDeviceManager.KeyMap.KeyG: result = SingletonMonoBehaviour<InputDeviceManager>.instance.IsKeyCode(KeyCode.G); break;
				case InputDeviceManager.KeyMap.KeyH: result = SingletonMonoBehaviour<InputDeviceManager>.instance.IsKeyCode(KeyCode.H); break;
				case InputDeviceManager.KeyMap.KeyI: result = SingletonMonoBehaviour<InputDeviceManager>.instance.IsKeyCode(KeyCode.I); break;
				case InputDeviceManager.KeyMap.KeyJ: result = SingletonMonoBehaviour<InputDeviceManager>.instance.IsKeyCode(KeyCode.J); break;
				case InputDeviceManager.KeyMap.KeyK: result = SingletonMonoBehaviour<InputDeviceManager>.instance.IsKeyCode(KeyCode.K); break;
				case InputDeviceManager.KeyMap.KeyL: result = SingletonMonoBehaviour<InputDeviceManager>.instance.IsKeyCode(KeyCode.L); break;
				case InputDeviceManager.KeyMap.KeyM: result = SingletonMonoBehaviour<InputDeviceManager>.instance.IsKeyCode(KeyCode.M); break;
				case InputDeviceManager.KeyMap.KeyN: result = SingletonMonoBehaviour<InputDeviceManager>.instance.IsKeyCode(KeyCode.N); break;
				case InputDeviceManager.KeyMap.KeyO: result = SingletonMonoBehaviour<InputDeviceManager>.instance.IsKeyCode(KeyCode.O); break;
				case InputDeviceManager.KeyMap.KeyP: result = SingletonMonoBehaviour<InputDeviceManager>.instance.IsKeyCode(KeyCode.P); break;
				case InputDeviceManager.KeyMap.KeyQ: result = SingletonMonoBehaviour<InputDeviceManager>.instance.IsKeyCode(KeyCode.Q); break;
				case InputDeviceManager.KeyMap.KeyR: result = SingletonMonoBehaviour<InputDeviceManager>.instance.IsKeyCode(KeyCode.R); break;
				case InputDeviceManager.KeyMap.KeyS: result = SingletonMonoBehaviour<InputDeviceManager>.instance.IsKeyCode(KeyCode.S); break;
				case InputDeviceManager.KeyMap.KeyT: result = SingletonMonoBehaviour<InputDeviceManager>.instance.IsKeyCode(KeyCode.T); break;
				case InputDeviceManager.KeyMap.KeyU: result = SingletonMonoBehaviour<InputDeviceManager>.instance.IsKeyCode(KeyCode.U); break;
				case InputDeviceManager.KeyMap.KeyV: result = SingletonMonoBehaviour<InputDeviceManager>.instance.IsKeyCode(KeyCode.V); break;
				case InputDeviceManager.KeyMap.KeyW: result = SingletonMonoBehaviour<InputDeviceManager>.instance.IsKeyCode(KeyCode.W); break;
				case InputDeviceManager.KeyMap.KeyX: result = SingletonMonoBehaviour<InputDeviceManager>.instance.IsKeyCode(KeyCode.X); break;
				case InputDeviceManager.KeyMap.KeyY: result = SingletonMonoBehaviour<InputDeviceManager>.instance.IsKeyCode(KeyCode.Y); break;
				case InputDeviceManager.KeyMap.KeyZ: result = SingletonMonoBehaviour<InputDeviceManager>.instance.IsKeyCode(KeyCode.Z); break;
				case InputDeviceManager.KeyMap.Key0: result = SingletonMonoBehaviour<InputDeviceManager>.instance.IsKeyCode(KeyCode.Alpha0); break;
				case InputDeviceManager.KeyMap.Key1: result = SingletonMonoBehaviour<InputDeviceManager>.instance.IsKeyCode(KeyCode.Alpha1); break;
				case InputDeviceManager.KeyMap.Key2: result = SingletonMonoBehaviour<InputDeviceManager>.instance.IsKeyCode(KeyCode.Alpha2); break;
				case InputDeviceManager.KeyMap.Key3: result = SingletonMonoBehaviour<InputDeviceManager>.instance.IsKeyCode(KeyCode.Alpha3); break;
				case InputDeviceManager.KeyMap.Key4: result = SingletonMonoBehaviour<InputDeviceManager>.instance.IsKeyCode(KeyCode.Alpha4); break;
				case InputDeviceManager.KeyMap.Key5: result = SingletonMonoBehaviour<InputDeviceManager>.instance.IsKeyCode(KeyCode.Alpha5); break;
				case InputDeviceManager.KeyMap.Key6: result = SingletonMonoBehaviour<InputDeviceManager>.instance.IsKeyCode(KeyCode.Alpha6); break;
				case InputDeviceManager.KeyMap.Key7: result = SingletonMonoBehaviour<InputDeviceManager>.instance.IsKeyCode(KeyCode.Alpha7); break;
				case InputDeviceManager.KeyMap.Key8: result = SingletonMonoBehaviour<InputDeviceManager>.instance.IsKeyCode(KeyCode.Alpha8); break;
				case InputDeviceManager.KeyMap.Key9: result = SingletonMonoBehaviour<InputDeviceManager>.instance.IsKeyCode(KeyCode.Alpha9); break;
				case InputDeviceManager.KeyMap.KeySpace: result = SingletonMonoBehaviour<InputDeviceManager>.instance.IsKeyCode(KeyCode.Space); break;
				case InputDeviceManager.KeyMap.KeyEnter: result = SingletonMonoBehaviour<InputDeviceManager>.instance.IsKeyCode(KeyCode.KeypadEnter); break;
			}

			return result;
		}

		/// <summary>
		/// 代わりに復帰するキャラクターのID取得.
		/// </summary>
		public string GetEnableLostReleaseCharacterId()
		{
			// The character used for the lost release check is a fixed id.
			return "CP_0001";
		}

		/// <summary>
		/// 亡失の解放判定.
		/// </summary>
		public bool IsEnableLostRelease()
		{
			// Lost release counts as unlocked while that character is in the party.
			bool release = SingletonMonoBehaviour<SaveDataManager>.instance.GetPlayerParameter(GetEnableLostReleaseCharacterId()).isPartyIn;
			return release;
		}

		/// <summary>
		/// ミニマップ有効判定.
		/// </summary>
		public bool IsEnableMinimap()
		{
			// The minimap works only on the first world map and needs the minimap artifact flag.
			if(SceneChangeManager.isWorldMap == false)
			{
				return false;
			}
			if(SceneChangeManager.isWorldMap2 == true)
			{
				return false;
			}
			return SingletonMonoBehaviour<GenerateSystemManager>.instance.IsEnableArtifactFlag(EventValue.FIELD_MINIMAP_ENABLE, 1);
		}

		/// <summary>
		/// レコード記録が有効か判定.
		/// </summary>
		private bool IsEnableRecord()
		{
			// Statistic recording starts once scenario progress reaches 110000; earlier calls to
			// the record methods below are ignored.
			if(SingletonMonoBehaviour<SaveDataManager>.instance.scenarioProgress < 110000)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// フロアに入室した状態にする.
		/// </summary>
		public void SetFloorIn(string sceneName)
		{
			// Floor entry is only recorded once recording is enabled.
			if(IsEnableRecord() == false) return;

			SingletonMonoBehaviour<SaveDataManager>.instance.SetFloorIn(sceneName);
		}

		/// <summary>
		/// フィールド移動距離を取得.
		/// </summary>
		public float GetFieldMoveDistance()
		{
			return SingletonMonoBehaviour<SaveDataManager>.instance.fieldMoveDistance;
		}

		/// <summary>
		/// フィールド移動距離を加算.
		/// </summary>
		public void AddFieldMoveDistance(float distance)
		{
			// The recovery and slip accumulators grow on every call, even before recording is
			// enabled.
			SingletonMonoBehaviour<SaveDataManager>.instance.recoveryHpMoveDistance += distance;
			SingletonMonoBehaviour<SaveDataManager>.instance.recoveryMpMoveDistance += distance;
			SingletonMonoBehaviour<SaveDataManager>.instance.debuffSlipMoveDistance += distance;

			if(IsEnableRecord() == false) return;

			// World map distance is multiplied by 50000 before both paths are scaled by 0.001.
			// Example: 1.0 on the world map adds 50; 1.0 elsewhere adds 0.001, so roughly ten such
			// calls are buffered before the 0.01 flush writes to save data.
			if(SceneChangeManager.isWorldMap == true)
			{
				distance *= 50000;
			}

			distance *= 0.001f;

			m_fieldMoveDistance += distance;
			if(m_fieldMoveDistance >= 0.01f)
			{
				SingletonMonoBehaviour<SaveDataManager>.instance.fieldMoveDistance += m_fieldMoveDistance;
				m_fieldMoveDistance = 0;
			}
		}

		/// <summary>
		/// バトル移動距離を取得.
		/// </summary>
		public float GetBattleMoveDistance()
		{
			return SingletonMonoBehaviour<SaveDataManager>.instance.battleMoveDistance;
		}

		/// <summary>
		/// バトル移動距離を加算.
		/// </summary>
		public void AddBattleMoveDistance(float distance)
		{
			// Non-positive distances are ignored; the achievement receives the saved total
			// truncated to an int.
			if(IsEnableRecord() == false || distance <= 0.0f) return;

			SingletonMonoBehaviour<SaveDataManager>.instance.battleMoveDistance += distance;
			SingletonMonoBehaviour<AchievementManager>.instance.OpenCount(AchievementManager.CountType.BattleMoveDistance, (int)SingletonMonoBehaviour<SaveDataManager>.instance.battleMoveDistance);
		}

		/// <summary>
		/// 経験値の総取得数を取得.
		/// </summary>
		public int GetTotalExperience()
		{
			return SingletonMonoBehaviour<SaveDataManager>.instance.totalExperience;
		}

		/// <summary>
		/// 経験値の総取得数を加算.
		/// </summary>
		public void AddTotalExperience(int experience)
		{
			// Only positive amounts count, and only once recording is enabled.
			if(IsEnableRecord() == false || experience <= 0) return;

			SingletonMonoBehaviour<SaveDataManager>.instance.totalExperience += experience;
		}

		/// <summary>
		/// クラウンを加算.
		/// </summary>
		public void AddMoney(int money)
		{
			// The total grows only for positive amounts while recording, but the wallet takes any
			// amount, so a negative value lowers money without touching the total.
			AddTotalMoney(money);
			SingletonMonoBehaviour<SaveDataManager>.instance.money += money;
		}

		/// <summary>
		/// クラウンの総取得数を取得.
		/// </summary>
		public int GetTotalMoney()
		{
			return SingletonMonoBehaviour<SaveDataManager>.instance.totalMoney;
		}

		/// <summary>
		/// クラウンの総取得数を加算.
		/// </summary>
		public void AddTotalMoney(int money)
		{
			// Only positive amounts raise the lifetime total, which is then reported to the money
			// achievement.
			if(IsEnableRecord() == false || money <= 0) return;

			SingletonMonoBehaviour<SaveDataManager>.instance.totalMoney += money;
			SingletonMonoBehaviour<AchievementManager>.instance.OpenCount(AchievementManager.CountType.Money, SingletonMonoBehaviour<SaveDataManager>.instance.totalMoney);
		}

		/// <summary>
		/// 戦闘回数の総取得数を取得.
		/// </summary>
		public int GetBattleCount()
		{
			return SingletonMonoBehaviour<SaveDataManager>.instance.battleCount;
		}

		/// <summary>
		/// 戦闘回数の総取得数を加算.
		/// </summary>
		public void AddBattleCount()
		{
			if(IsEnableRecord() == false) return;
			
			// While recording, each battle lowers event value 2019 by one until it reaches zero,
			// then the battle count goes up.
			int eventValue = SingletonMonoBehaviour<SaveDataManager>.instance.GetEventValue(2019);
			if(eventValue > 0)
			{
				eventValue--;
				SingletonMonoBehaviour<SaveDataManager>.instance.SetEventValue(2019, eventValue);
			}
			SingletonMonoBehaviour<SaveDataManager>.instance.battleCount += 1;
		}

		/// <summary>
		/// 人間の戦闘行動回数を取得.
		/// </summary>
		public int GetHumanBattleActionCount()
		{
			return SingletonMonoBehaviour<SaveDataManager>.instance.humanBattleActionCount;
		}

		/// <summary>
		/// 人間の戦闘行動回数を加算.
		/// </summary>
		public void AddHumanBattleActionCount()
		{
			// Counted only while recording; no achievement is reported.
			if(IsEnableRecord() == false) return;

			SingletonMonoBehaviour<SaveDataManager>.instance.humanBattleActionCount += 1;
		}

		/// <summary>
		/// メカの戦闘行動回数を取得.
		/// </summary>
		public int GetMachineryBattleActionCount()
		{
			return SingletonMonoBehaviour<SaveDataManager>.instance.machineryBattleActionCount;
		}

		/// <summary>
		/// メカの戦闘行動回数を加算.
		/// </summary>
		public void AddMachineryBattleActionCount()
		{
			// Counted only while recording; no achievement is reported.
			if(IsEnableRecord() == false) return;

			SingletonMonoBehaviour<SaveDataManager>.instance.machineryBattleActionCount += 1;
		}

		/// <summary>
		/// メカが倒した敵数を取得.
		/// </summary>
		public int GetMachineryKillCount()
		{
			return SingletonMonoBehaviour<SaveDataManager>.instance.machineryKillCount;
		}

		/// <summary>
		/// メカが倒した敵数を加算.
		/// </summary>
		public void AddMachineryKillCount()
		{
			// The new total is reported to the machinery kill achievement.
			if(IsEnableRecord() == false) return;

			SingletonMonoBehaviour<SaveDataManager>.instance.machineryKillCount += 1;
			SingletonMonoBehaviour<AchievementManager>.instance.OpenCount(AchievementManager.CountType.MachineryKillCount, SingletonMonoBehaviour<SaveDataManager>.instance.machineryKillCount);
		}

		/// <summary>
		/// セツナが倒した敵数を取得.
		/// </summary>
		public int GetSetsunaKillCount()
		{
			return SingletonMonoBehaviour<SaveDataManager>.instance.setsunaKillCount;
		}

		/// <summary>
		/// セツナが倒した敵数を加算.
		/// </summary>
		public void AddSetsunaKillCount()
		{
			// The new total is reported to its kill count achievement.
			if(IsEnableRecord() == false) return;

			SingletonMonoBehaviour<SaveDataManager>.instance.setsunaKillCount += 1;
			SingletonMonoBehaviour<AchievementManager>.instance.OpenCount(AchievementManager.CountType.SetsunaKillCount, SingletonMonoBehaviour<SaveDataManager>.instance.setsunaKillCount);
		}

		/// <summary>
		/// 最大打撃回数を取得.
		/// </summary>
		public int GetMaxHitCount()
		{
			return SingletonMonoBehaviour<SaveDataManager>.instance.maxHitCount;
		}

		/// <summary>
		/// 最大打撃回数を更新.
		/// </summary>
		public void SetMaxHitCount(int count)
		{
			// Overwrites the stored maximum with no comparison, so callers must pass a value only
			// when it beats the old one.
			if(IsEnableRecord() == false) return;

			SingletonMonoBehaviour<SaveDataManager>.instance.maxHitCount = count;
			SingletonMonoBehaviour<AchievementManager>.instance.OpenCount(AchievementManager.CountType.MaxHitCount, count);
		}

		/// <summary>
		/// 最大同回数を取得.
		/// </summary>
		public int GetSimultaneousAttackCount()
		{
			return SingletonMonoBehaviour<SaveDataManager>.instance.maxSimultaneousAttackCount;
		}
		
		/// <summary>
		/// 最大同回数を更新.
		/// </summary>
		public void SetSimultaneousAttackCount(int count)
		{
			// Same overwrite rule as SetMaxHitCount: the caller compares before calling.
			if(IsEnableRecord() == false) return;
			
			SingletonMonoBehaviour<SaveDataManager>.instance.maxSimultaneousAttackCount = count;
			SingletonMonoBehaviour<AchievementManager>.instance.OpenCount(AchievementManager.CountType.SimultaneousAttackCount, count);
		}

		/// <summary>
		/// 最大ダメージ値を取得.
		/// </summary>
		public int GetMaxDamage()
		{
			return SingletonMonoBehaviour<SaveDataManager>.instance.maxDamage;
		}

		/// <summary>
		/// 最大ダメージ値を更新.
		/// </summary>
		public void SetMaxDamage(int damage)
		{
			// Overwrites like SetMaxHitCount, and reports the value to two damage achievement
			// tiers.
			if(IsEnableRecord() == false) return;

			SingletonMonoBehaviour<SaveDataManager>.instance.maxDamage = damage;
			SingletonMonoBehaviour<AchievementManager>.instance.OpenCount(AchievementManager.CountType.MaxDamage_01, damage);
			SingletonMonoBehaviour<AchievementManager>.instance.OpenCount(AchievementManager.CountType.MaxDamage_02, damage);
		}

		/// <summary>
		/// 弱点攻撃回数を取得.
		/// </summary>
		public int GetWeakAttackCount()
		{
			return SingletonMonoBehaviour<SaveDataManager>.instance.weakAttackCount;
		}

		/// <summary>
		/// 弱点攻撃回数を加算.
		/// </summary>
		public void AddWeakAttackCount(int count = 1)
		{
			// Defaults to one; non-positive counts are ignored.
			if(IsEnableRecord() == false || count <= 0) return;

			SingletonMonoBehaviour<SaveDataManager>.instance.weakAttackCount += count;
			SingletonMonoBehaviour<AchievementManager>.instance.OpenCount(AchievementManager.CountType.WeakAttackCount, SingletonMonoBehaviour<SaveDataManager>.instance.weakAttackCount);
		}

		/// <summary>
		/// クリティカル回数を取得.
		/// </summary>
		public int GetCriticalCount()
		{
			return SingletonMonoBehaviour<SaveDataManager>.instance.criticalCount;
		}

		/// <summary>
		/// クリティカル回数を加算.
		/// </summary>
		public void AddCriticalCount()
		{
			// Adds one and reports the new total.
			if(IsEnableRecord() == false) return;

			SingletonMonoBehaviour<SaveDataManager>.instance.criticalCount += 1;
			SingletonMonoBehaviour<AchievementManager>.instance.OpenCount(AchievementManager.CountType.CriticalCount, SingletonMonoBehaviour<SaveDataManager>.instance.criticalCount);
		}

		/// <summary>
		/// 回避回数を取得.
		/// </summary>
		public int GetAvoidCount()
		{
			return SingletonMonoBehaviour<SaveDataManager>.instance.avoidCount;
		}

		/// <summary>
		/// 回避回数を加算.
		/// </summary>
		public void AddAvoidCount()
		{
			// Adds one and reports the new total.
			if(IsEnableRecord() == false) return;

			SingletonMonoBehaviour<SaveDataManager>.instance.avoidCount += 1;
			SingletonMonoBehaviour<AchievementManager>.instance.OpenCount(AchievementManager.CountType.AvoidCount, SingletonMonoBehaviour<SaveDataManager>.instance.avoidCount);
		}

		/// <summary>
		/// スプリナイト製造数を取得.
		/// </summary>
		public int GetSpritniteCreateCount()
		{
			return SingletonMonoBehaviour<SaveDataManager>.instance.spritniteCreateCount;
		}

		/// <summary>
		/// スプリナイト製造数を加算.
		/// </summary>
		public void AddSpritniteCreateCount(int count)
		{
			// Non-positive counts are ignored; otherwise the count is added and the total
			// reported.
			if(IsEnableRecord() == false || count <= 0) return;

			SingletonMonoBehaviour<SaveDataManager>.instance.spritniteCreateCount += count;
			SingletonMonoBehaviour<AchievementManager>.instance.OpenCount(AchievementManager.CountType.SpritniteCreateCount, SingletonMonoBehaviour<SaveDataManager>.instance.spritniteCreateCount);
		}

		/// <summary>
		/// 昇華回数を取得.
		/// </summary>
		public int GetSublimationCount()
		{
			return SingletonMonoBehaviour<SaveDataManager>.instance.sublimationCount;
		}

		/// <summary>
		/// 昇華回数を加算.
		/// </summary>
		public void AddSublimationCount()
		{
			// Adds one and reports the new total.
			if(IsEnableRecord() == false) return;

			SingletonMonoBehaviour<SaveDataManager>.instance.sublimationCount += 1;
			SingletonMonoBehaviour<AchievementManager>.instance.OpenCount(AchievementManager.CountType.SublimationCount, SingletonMonoBehaviour<SaveDataManager>.instance.sublimationCount);
		}

		/// <summary>
		/// セツナ召喚回数を取得.
		/// </summary>
		public int GetSetsunaSystemCount()
		{
			return SingletonMonoBehaviour<SaveDataManager>.instance.setsunaSystemCount;
		}

		/// <summary>
		/// セツナ召喚回数を加算.
		/// </summary>
		public void AddSetsunaSystemCount()
		{
			// Adds one and reports the new total.
			if(IsEnableRecord() == false) return;

			SingletonMonoBehaviour<SaveDataManager>.instance.setsunaSystemCount += 1;
			SingletonMonoBehaviour<AchievementManager>.instance.OpenCount(AchievementManager.CountType.TotalSetsunaSystemCount, SingletonMonoBehaviour<SaveDataManager>.instance.setsunaSystemCount);
		}

		/// <summary>
		/// カウンター回数を取得.
		/// </summary>
		public int GetCounterCount()
		{
			return SingletonMonoBehaviour<SaveDataManager>.instance.counterCount;
		}

		/// <summary>
		/// カウンター回数を加算.
		/// </summary>
		public void AddCounterCount()
		{
			// Counted only while recording; no achievement is reported.
			if(IsEnableRecord() == false) return;

			SingletonMonoBehaviour<SaveDataManager>.instance.counterCount += 1;
		}

		/// <summary>
		/// 釣り成功回数を取得.
		/// </summary>
		public int GetFishingCount()
		{
			return SingletonMonoBehaviour<SaveDataManager>.instance.fishingCount;
		}

		/// <summary>
		/// 釣り成功回数を加算.
		/// </summary>
		public void AddFishingCount()
		{
			// Adds one and reports the new total.
			if(IsEnableRecord() == false) return;

			SingletonMonoBehaviour<SaveDataManager>.instance.fishingCount += 1;
			SingletonMonoBehaviour<AchievementManager>.instance.OpenCount(AchievementManager.CountType.FishingCount, SingletonMonoBehaviour<SaveDataManager>.instance.fishingCount);
		}

		/// <summary>
		/// 光る場所の回数を取得.
		/// </summary>
		public int GetShiningPointCount()
		{
			return SingletonMonoBehaviour<SaveDataManager>.instance.shiningPointCount;
		}

		/// <summary>
		/// 光る場所ウォークで行動が成功した回数を加算.
		/// </summary>
		public void AddShiningPointCount()
		{
			// Adds one and reports the new total.
			if(IsEnableRecord() == false) return;

			SingletonMonoBehaviour<SaveDataManager>.instance.shiningPointCount += 1;
			SingletonMonoBehaviour<AchievementManager>.instance.OpenCount(AchievementManager.CountType.ShiningPointCount, SingletonMonoBehaviour<SaveDataManager>.instance.shiningPointCount);
		}

		/// <summary>
		/// 遺失物で制作した数を取得.
		/// </summary>
		public int GetArtifactCreateCount()
		{
			return SingletonMonoBehaviour<SaveDataManager>.instance.artifactCreateCount;
		}

		/// <summary>
		/// 遺失物で制作した数を加算.
		/// </summary>
		public void AddArtifactCreateCount()
		{
			// Adds one and reports the new total.
			if(IsEnableRecord() == false) return;

			SingletonMonoBehaviour<SaveDataManager>.instance.artifactCreateCount += 1;
			SingletonMonoBehaviour<AchievementManager>.instance.OpenCount(AchievementManager.CountType.ArtifactCreateCount, SingletonMonoBehaviour<SaveDataManager>.instance.artifactCreateCount);
		}

		/// <summary>
		/// メカメニューからスキル、バトルアイテムを使用した回数を取得.
		/// </summary>
		public int GetMachineryMenuCount()
		{
			return SingletonMonoBehaviour<SaveDataManager>.instance.machineryMenuCount;
		}

		/// <summary>
		/// メカメニューからスキル、バトルアイテムを使用した回数を加算.
		/// </summary>
		public void AddMachineryMenuCount()
		{
			// Counted only while recording; no achievement is reported.
			if(IsEnableRecord() == false) return;

			SingletonMonoBehaviour<SaveDataManager>.instance.machineryMenuCount += 1;
		}

		/// <summary>
		/// 飲食料アイテムを使用した数を取得.
		/// </summary>
		public int GetFoodCount()
		{
			return SingletonMonoBehaviour<SaveDataManager>.instance.foodCount;
		}

		/// <summary>
		/// 飲食料アイテムを使用した数を加算.
		/// </summary>
		public void AddFoodCount()
		{
			// Adds one and reports the new total.
			if(IsEnableRecord() == false) return;

			SingletonMonoBehaviour<SaveDataManager>.instance.foodCount += 1;
			SingletonMonoBehaviour<AchievementManager>.instance.OpenCount(AchievementManager.CountType.FoodCount, SingletonMonoBehaviour<SaveDataManager>.instance.foodCount);
		}

		/// <summary>
		/// 「調査」で倒した敵キャラクター数を取得.
		/// </summary>
		public int GetScanKillCount()
		{
			return SingletonMonoBehaviour<SaveDataManager>.instance.scanKillCount;
		}

		/// <summary>
		/// 「調査」で倒した敵キャラクター数を加算.
		/// </summary>
		public void AddScanKillCount(int count)
		{
			// Non-positive counts are ignored.
			if(IsEnableRecord() == false || count <= 0) return;

			SingletonMonoBehaviour<SaveDataManager>.instance.scanKillCount += count;
			SingletonMonoBehaviour<AchievementManager>.instance.OpenCount(AchievementManager.CountType.ScanKillCount, SingletonMonoBehaviour<SaveDataManager>.instance.scanKillCount);
		}

		/// <summary>
		/// 累計クラウン支払い額を取得.
		/// </summary>
		public int GetShopBuyMoney()
		{
			return SingletonMonoBehaviour<SaveDataManager>.instance.shopBuyMoney;
		}

		/// <summary>
		/// 累計クラウン支払い額を加算.
		/// </summary>
		public void AddShopBuyMoney(int money)
		{
			// Only positive payments count toward the buy total.
			if(IsEnableRecord() == false || money <= 0) return;

			SingletonMonoBehaviour<SaveDataManager>.instance.shopBuyMoney += money;
			SingletonMonoBehaviour<AchievementManager>.instance.OpenCount(AchievementManager.CountType.BuyMoney, SingletonMonoBehaviour<SaveDataManager>.instance.shopBuyMoney);
		}

		/// <summary>
		/// 累計クラウン受け取り額を取得.
		/// </summary>
		public int GetShopSellMoney()
		{
			return SingletonMonoBehaviour<SaveDataManager>.instance.shopSellMoney;
		}

		/// <summary>
		/// 累計クラウン受け取り額を加算.
		/// </summary>
		public void AddShopSellMoney(int money)
		{
			// Only positive receipts count toward the sell total.
			if(IsEnableRecord() == false || money <= 0) return;

			SingletonMonoBehaviour<SaveDataManager>.instance.shopSellMoney += money;
			SingletonMonoBehaviour<AchievementManager>.instance.OpenCount(AchievementManager.CountType.SellMoney, SingletonMonoBehaviour<SaveDataManager>.instance.shopSellMoney);
		}

		/// <summary>
		/// 属性固有の青コマンの使用状況を取得.
		/// </summary>
		public bool IsOriginalCommandUsed(string id)
		{
			return SingletonMonoBehaviour<SaveDataManager>.instance.IsOriginalCommandUsed(id);
		}

		/// <summary>
		/// 属性固有の青コマンの使用状況を更新.
		/// </summary>
		public void SetOriginalCommandUsed(string id)
		{
			// The used mark and the achievement check both wait for recording to be enabled.
			if(IsEnableRecord() == false) return;

			SingletonMonoBehaviour<SaveDataManager>.instance.SetOriginalCommandUsed(id);
			SingletonMonoBehaviour<AchievementManager>.instance.OpenOriginalCommandUse();
		}

		/// <summary>
		/// アイテムボックスの獲得率を取得.
		/// </summary>
		public float GetItemBoxCollectionRate()
		{
			// Guards the division: with no item boxes in master data the rate is 0. Example: 30
			// collected out of 120 gives 0.25.
			if(SingletonMonoBehaviour<MasterDataManager>.instance.itemBoxCount <= 0) return 0.0f;
			return (float)SingletonMonoBehaviour<SaveDataManager>.instance.GetItemBoxCollectionCount() / (float)SingletonMonoBehaviour<MasterDataManager>.instance.itemBoxCount;
		}

		/// <summary>
		/// チュートリアル用のデータを取得.
		/// </summary>
		public int GetTutorialValue(EventValue eventValue)
		{
			// Tutorial values are keyed by the enum's int value in save data.
			return SingletonMonoBehaviour<SaveDataManager>.instance.GetTutorialValue((int)eventValue);
		}
		/// <summary>
		/// チュートリアル用のデータを設定.
		/// </summary>
		public void SetTutorialValue(EventValue eventValue, int value)
		{
			SingletonMonoBehaviour<SaveDataManager>.instance.SetTutorialValue((int)eventValue, value);
		}

		/// <summary>
		/// アーティファクトの有効状態を更新.
		/// </summary>
		public void UpdateArtifactEnable()
		{
			// Only marks the three caches stale; the actual queries happen lazily in the property
			// getters.
			updateWeaponSpecialEffectEnable = true;
			updateGuardSpecialEffectEnable = true;
			updateMoveSpeedUpEnable = true;
		}
		
		/// <summary>
		/// 難易度による敵HPの補正値を取得.
		/// </summary>
		public int GettDifficultyEnemyHitPoint(int value)
		{
			// Easy scales by 0.8 and Hard by 1.2, and any other difficulty keeps the value; the
			// result is rounded up. Example: 101 gives 81 on Easy and 122 on Hard.
			float apply = 1.0f;
			
			Difficulty difficulty = SingletonMonoBehaviour<SaveDataManager>.instance.GetConfig().m_difficulty;
			switch(difficulty)
			{
				case Difficulty.Easy:
					apply = 0.8f;
					break;
				case Difficulty.Hard:
					apply = 1.2f;
					break;
			}
			int damage = Mathf.CeilToInt((float)value * apply);
			return damage;
		}
		
		/// <summary>
		/// 難易度による敵の能力値の補正値を取得.
		/// </summary>
		public int GetDifficultyEnemyStatus(int value)
		{
			// Same factors and rounding up as the hit point scaling.
			float apply = 1.0f;
			
			Difficulty difficulty = SingletonMonoBehaviour<SaveDataManager>.instance.GetConfig().m_difficulty;
			switch(difficulty)
			{
				case Difficulty.Easy:
					apply = 0.8f;
					break;
				case Difficulty.Hard:
					apply = 1.2f;
					break;
			}
			int status = Mathf.CeilToInt((float)value * apply);
			return status;
		}
		
		/// <summary>
		/// 難易度による敵のゲージ速度の補正値を取得.
		/// </summary>
		public float GetDifficultyEnemyAtbSpeed(float value)
		{
			// This one adds an offset rather than scaling: Easy adds 1.0, Hard subtracts 0.5, and
			// other difficulties add nothing. Example: 3.0 on Hard gives 2.5.
			float apply = 0.0f;

			Difficulty difficulty = SingletonMonoBehaviour<SaveDataManager>.instance.GetConfig().m_difficulty;
			switch(difficulty)
			{
				case Difficulty.Easy:
					apply = 1.0f;
					break;
				case Difficulty.Hard:
					apply = -0.5f;
					break;
			}
			return value + apply;
		}
		
		/// <summary>
		/// 難易度による経験値の補正値を取得.
		/// </summary>
		public int GetDifficultyExperience(int value)
		{
			// Only Easy changes the result, scaling by 1.2 and rounding up; Hard keeps the base
			// value like any other difficulty. Example: 11 gives 14 on Easy.
			float apply = 1.0f;
			
			Difficulty difficulty = SingletonMonoBehaviour<SaveDataManager>.instance.GetConfig().m_difficulty;
			switch(difficulty)
			{
				case Difficulty.Easy:
					apply = 1.2f;
					break;
				case Difficulty.Hard:
					apply = 1.0f;
					break;
			}
			int exp = Mathf.CeilToInt((float)value * apply);
			return exp;
		}
		
		/// <summary>
		/// 難易度クラウンの補正値を取得.
		/// </summary>
		public int GetDifficultyMoney(int value)
		{
			// Same rule as experience: Easy scales by 1.2 and rounds up, other difficulties keep
			// the value.
			float apply = 1.0f;
			
			Difficulty difficulty = SingletonMonoBehaviour<SaveDataManager>.instance.GetConfig().m_difficulty;
			switch(difficulty)
			{
				case Difficulty.Easy:
					apply = 1.2f;
					break;
				case Difficulty.Hard:
					apply = 1.0f;
					break;
			}
			int money = Mathf.CeilToInt((float)value * apply);
			return money;
		}
		
		/// <summary>
		/// 難易度による敵のアイテムドロップ率の補正値を取得.
		/// </summary>
		public float GetDifficultyItemDropRate(float value)
		{
			// Easy scales by 1.2 with no clamp or rounding, so a base rate of 0.9 becomes 1.08.
			float apply = 1.0f;
			
			Difficulty difficulty = SingletonMonoBehaviour<SaveDataManager>.instance.GetConfig().m_difficulty;
			switch(difficulty)
			{
				case Difficulty.Easy:
					apply = 1.2f;
					break;
				case Difficulty.Hard:
					apply = 1.0f;
					break;
			}
			float rate = value * apply;
			return rate;
		}

		/// <summary>
		/// 通知.
		/// </summary>
		public void Notify(Notification notification)
		{
			// An event start also stops any running boost by setting its time to zero before the
			// managers are told.
			if(notification == Notification.EventStart)
			{
				SetMachineryBoostTime(0.0f);
			}

			// The notification is forwarded in a fixed order: party, enemies, NPCs, gimmicks,
			// events, then UI.
			SingletonMonoBehaviour<FieldPartyManager>.instance.Notify(notification);
			SingletonMonoBehaviour<FieldEnemyManager>.instance.Notify(notification);
			SingletonMonoBehaviour<FieldNpcManager>.instance.Notify(notification);
			SingletonMonoBehaviour<FieldGimmickManager>.instance.Notify(notification);
			SingletonMonoBehaviour<EventManager>.instance.Notify(notification);
			SingletonMonoBehaviour<UiManager>.instance.Notify(notification);
		}

		/// <summary>
		/// プレイヤーが生成された時の処理.
		/// </summary>
		public void OnCreateParty(FieldCharacter character)
		{
			// Party and NPC creation share one handler that looks up the character id.
			OnCreateCharacter(character);
		}

		/// <summary>
		/// NPCが生成された時の処理.
		/// </summary>
		public void OnCreateNpc(FieldCharacter character)
		{
			OnCreateCharacter(character);
		}

		/// <summary>
		/// キャラクターが生成された時の処理.
		/// </summary>
		private void OnCreateCharacter(FieldCharacter character)
		{
			// Characters without a CharacterParameter are ignored.
			CharacterParameter parameter = character.GetParameter<CharacterParameter>();
			if(parameter == null) return;

			OnCreateCharacter(parameter.characterId, character.gameObject);
		}

		/// <summary>
		/// キャラクターが生成された時の処理.
		/// </summary>
		public void OnCreateCharacter(string characterId, GameObject character)
		{
			// For these four ids, while event value 2006 is positive, the head child is shown and
			// the helmet child hidden; missing children are skipped. Other ids are left unchanged,
			// and this public overload also serves objects that are not FieldCharacters.
			switch(characterId)
			{
				case "CP_0008":
				case "EC_GARU_01":
				case "EC_GARU_02":
				case "EC_GARU_03":
					if(SingletonMonoBehaviour<SaveDataManager>.instance.GetEventValue(2006) > 0)
					{
						GameObject headOBJ 		= character.FindInChildren("headOBJ");
						if(headOBJ != null)
						{
							headOBJ.SetActive(true);
						}
						GameObject helmetOBJ 	= character.FindInChildren("helmetOBJ");
						if(helmetOBJ != null)
						{
							helmetOBJ.SetActive(false);
						}
					}
					break;
			}
		}
	}
}
