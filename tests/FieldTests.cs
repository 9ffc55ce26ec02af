/*
 * Drives field play through TestScene: walker movement and camera set-up, MainCameraManager's
 * distance blend, shake and reset, GameManager's input mapping, machinery state and energy, enemy
 * scan results, notifications and character creation hooks. Time moves one fixed frame at a time
 * with TestScene.Frame or TestScene.Next, each given the keys held during that frame, so positions
 * are checked as multiples of Program.FRAME_TIME. Many checks rely on the loaded scene's save data
 * (party levels, event values, the floor's camera row) and change that shared save through
 * TestScene.save before querying GameManager.
 */
using System.Collections.Generic;
using Garveto;
using Garveto.Example;
using UnityEngine;
using UnityEngine.AI;
using Xunit;

namespace Garveto.Tests
{
	public class FieldTests
	{
		/// <summary>
		/// R2 is read as joystick button 7. The software-reset test uses both this and
		/// JoystickButton6 to show that either held trigger works.
		/// </summary>
		private const KeyCode R2 = KeyCode.JoystickButton7;

		[Fact]
		public void WalkerWalksByTheStickAtTheRunSpeedAndR2DoublesIt()
		{
			FieldScene scene = TestScene.Load("ma_0201_01_D");
			Transform walker = scene.walker.transform;
			Assert.Equal(1, walker.childCount);
			Assert.Equal("WalkerModel(Clone)", walker.GetChild(0).name);
			NavMeshAgent agent = scene.walker.GetComponent<NavMeshAgent>();
			// The agent is allowed to use both kinds of area selected by the two flags.
			Assert.Equal(FieldCharacter.GetNavMeshAreaMask(true, true), agent.areaMask);
			Assert.True(agent.isStopped);
			// A frame with no keys leaves the walker at the origin.
			TestScene.Frame();
			TestScene.Near(Vector3.zero, walker.position);
			TestScene.Frame(KeyCode.W);
			// One frame with W moves along +z at 6 units per second, so the step is 6 ×
			// FRAME_TIME.
			TestScene.Near(new Vector3(0, 0, 6 * Program.FRAME_TIME), walker.position);
			TestScene.Frame(KeyCode.D, KeyCode.W, R2);
			// D+W with R2 doubles the speed to 12 and splits it across both axes. Each axis gets
			// 12·FRAME_TIME/√2, so the diagonal step is 12·FRAME_TIME long, not √2 times that.
			float step = 2 * 6 * Program.FRAME_TIME / (float)System.Math.Sqrt(2);
			TestScene.Near(new Vector3(step, 0, 6 * Program.FRAME_TIME + step), walker.position);
		}

		[Fact]
		public void WalkerSetsTheCameraFromTheLastFloorRowItsSceneStartsWith()
		{
			FieldScene scene = TestScene.Load();
			MainCameraManager camera = SingletonMonoBehaviour<MainCameraManager>.instance;
			TestScene.Near(new Vector3(0, 1.5f, 0), camera.traceOffset);
			TestScene.Near(new Vector3(40, 30, 0), camera.cameraAngle);
			Assert.Equal(30, scene.mainCamera.fieldOfView);
			// The camera sits 18 units back from the trace point, along the forward vector turned
			// by the (40, 30, 0) angle.
			TestScene.Near(new Vector3(0, 1.5f, 0) - Quaternion.Euler(40, 30, 0) * Vector3.forward * 18, scene.mainCamera.transform.position);
			TestScene.Frame(KeyCode.W);
			// The 30-degree yaw turns stick input, so W walks along the camera's forward direction
			// on the ground.
			TestScene.Near(Quaternion.Euler(0, 30, 0) * new Vector3(0, 0, 6 * Program.FRAME_TIME), scene.walker.transform.position);
		}

		[Fact]
		public void WalkerKeepsTheDefaultsForZeroAndNineThousandNineHundredNinetyNine()
		{
			FieldScene scene = TestScene.Load("ma_0102_01_A");
			MainCameraManager camera = SingletonMonoBehaviour<MainCameraManager>.instance;
			TestScene.Near(new Vector3(0, 1, 0), camera.traceOffset);
			TestScene.Near(new Vector3(45, 0, 0), camera.cameraAngle);
			Assert.Equal(25, scene.mainCamera.fieldOfView);
			TestScene.Near(new Vector3(0, 1, 0) - Quaternion.Euler(45, 0, 0) * Vector3.forward * 26, scene.mainCamera.transform.position);
		}

		[Fact]
		public void CameraBlendsItsDistanceShakesAndResets()
		{
			FieldScene scene = TestScene.Load("ma_0201_01_D");
			MainCameraManager camera = SingletonMonoBehaviour<MainCameraManager>.instance;
			Quaternion rotation = Quaternion.Euler(45, 0, 0);
			// The camera moves from the scene's 18 toward 10. It is still at 18 after two frames
			// and reaches 10 after four.
			camera.SetTraceDistance(10, 1);
			TestScene.Frame();
			TestScene.Frame();
			TestScene.Near(new Vector3(0, 1, 0) - rotation * Vector3.forward * 18, scene.mainCamera.transform.position);
			TestScene.Frame();
			TestScene.Frame();
			TestScene.Near(new Vector3(0, 1, 0) - rotation * Vector3.forward * 10, scene.mainCamera.transform.position);
			// On the next frame the shake raises the trace point by 0.5, from y = 1 to 1.5.
			camera.SetAutoShake(1, 0.5f);
			camera.SetFarClipPlane(500);
			TestScene.Frame();
			TestScene.Near(new Vector3(0, 1.5f, 0) - rotation * Vector3.forward * 10, scene.mainCamera.transform.position);
			Assert.Equal(500, scene.mainCamera.farClipPlane);
			// Reset goes back to the defaults, not to the floor's values. The distance returns to
			// 26, not the 18 the scene started with, and the far plane returns to 1000.
			camera.ResetParameter();
			TestScene.Frame();
			Assert.Equal(1000, scene.mainCamera.farClipPlane);
			TestScene.Near(new Vector3(0, 1, 0) - rotation * Vector3.forward * 26, scene.mainCamera.transform.position);
		}

		[Fact]
		public void InputGoesThroughTheKeyConfigAndTheVirtualPad()
		{
			FieldScene scene = TestScene.Load();
			GameManager gm = TestScene.gm;
			// Next runs one frame with the given keys held. A button counts as input only on the
			// frame it goes down, while IsRepeatButton stays true as long as it is held.
			TestScene.Next(KeyCode.JoystickButton2);
			Assert.True(gm.isInputAction);
			Assert.False(gm.isInputCamp || gm.isInputPause);
			TestScene.Next(KeyCode.JoystickButton2);
			Assert.False(gm.isInputAction);
			Assert.True(gm.IsRepeatButton(KeyConfig.Circle));
			// One press of button 9 raises pause, quick save and event-forward together.
			TestScene.Next(KeyCode.JoystickButton9);
			Assert.True(gm.isInputPause && gm.isInputQuickSave && gm.isInputEventForward);
			TestScene.Next(KeyCode.JoystickButton9);
			// When the button is held, pause drops but event-forward stays true.
			Assert.False(gm.isInputPause);
			Assert.True(gm.isInputEventForward);
			TestScene.Next(KeyCode.W);
			Assert.True(gm.IsInputButton(KeyConfig.KeyW));
			TestScene.Next(KeyCode.W);
			Assert.False(gm.IsInputButton(KeyConfig.KeyW));
			Assert.True(gm.IsRepeatButton(KeyConfig.KeyW));

			// The key map array is read live, so editing it changes input on the next frame
			// without a reload.
			InputDeviceManager.KeyMap[] keyMap = TestScene.save.GetConfig().m_keyMap;
			keyMap[(int)KeyConfig.Circle] = InputDeviceManager.KeyMap.KeyEnter;
			TestScene.Next(KeyCode.KeypadEnter);
			Assert.True(gm.isInputAction);
			// Invalid unbinds Circle completely, so even the joystick button that triggered it at
			// first no longer does.
			keyMap[(int)KeyConfig.Circle] = InputDeviceManager.KeyMap.Invalid;
			TestScene.Next(KeyCode.JoystickButton2);
			Assert.False(gm.isInputAction);

			// Virtual pad clicks set their inputs at once. Here button 0 gives action, button 1
			// gives camp, and skill button 1 gives scan.
			scene.virtualPadButtons[0].Click();
			scene.virtualPadButtons[1].Click();
			scene.machinerySkillButtons[1].Click();
			Assert.True(gm.isInputAction && gm.isInputCamp && gm.isInputScan);
			Assert.False(gm.isInputPartyChat || gm.isInputMachineryMenu || gm.isInputBoost);
			// Clicked inputs last only until the next frame.
			TestScene.Next();
			Assert.False(gm.isInputCamp || gm.isInputScan);
		}

		[Fact]
		public void SoftwareResetNeedsATriggerHeldAndOneStickButtonPressedWhileTheOtherIsHeld()
		{
			TestScene.Load();
			GameManager gm = TestScene.gm;
			// Both stick buttons with no trigger held do not reset.
			TestScene.Next(KeyCode.JoystickButton10, KeyCode.JoystickButton11);
			Assert.False(gm.isInputSoftwareReset);
			TestScene.Next(KeyCode.JoystickButton6);
			TestScene.Next(KeyCode.JoystickButton6, KeyCode.JoystickButton10);
			Assert.False(gm.isInputSoftwareReset);
			// Reset fires when one stick button goes down while the trigger and the other stick
			// button are already held.
			TestScene.Next(KeyCode.JoystickButton6, KeyCode.JoystickButton10, KeyCode.JoystickButton11);
			Assert.True(gm.isInputSoftwareReset);
			// Holding the same keys for another frame gives false, so reset is raised only on the
			// press.
			TestScene.Next(KeyCode.JoystickButton6, KeyCode.JoystickButton10, KeyCode.JoystickButton11);
			Assert.False(gm.isInputSoftwareReset);
			// The check holds with the other trigger and with the stick buttons pressed in the
			// opposite order.
			TestScene.Next(R2, KeyCode.JoystickButton11);
			TestScene.Next(R2, KeyCode.JoystickButton11, KeyCode.JoystickButton10);
			Assert.True(gm.isInputSoftwareReset);
		}

		[Fact]
		public void MachineryStateIncrementsAndDecidesWhoRides()
		{
			TestScene.Load();
			GameManager gm = TestScene.gm;
			PlayerParameter rider = TestScene.save.GetPlayerParameter("CP_0001");
			PlayerParameter walker = TestScene.save.GetPlayerParameter("CP_0002");
			// Passing true as the second argument flips the answer for the same rider in the
			// starting state.
			Assert.True(gm.GetMachineryState(rider));
			Assert.False(gm.GetMachineryState(rider, true));
			gm.IncrementMachineryState();
			Assert.Equal(MachineryState.Deplaning, TestScene.save.machineryState);
			Assert.False(gm.GetMachineryState(rider));
			gm.IncrementMachineryState();
			Assert.True(gm.GetMachineryState(rider));
			// In this state the rider answers true and the walker false.
			Assert.False(gm.GetMachineryState(walker));
			// The third increment brings the state back to Default.
			gm.IncrementMachineryState();
			Assert.Equal(MachineryState.Default, TestScene.save.machineryState);
			// A null player gives false.
			Assert.False(gm.GetMachineryState(null));
		}

		[Fact]
		public void MachinerySwitchAndMenuFollowTheirConditions()
		{
			FieldScene scene = TestScene.Load();
			GameManager gm = TestScene.gm;
			Assert.True(gm.IsEnableMachinery());
			Assert.True(gm.IsEnableMachinerySwitch());
			Assert.True(gm.IsEnableMachineryMenu());
			Assert.False(gm.IsEnableMachineryMenuBoost());
			// Event value 2014 opens the boost entry. Scan also needs an artifact placed at a lost
			// point.
			TestScene.save.SetEventValue(2014, 1);
			Assert.True(gm.IsEnableMachineryMenuBoost());
			Assert.False(gm.IsEnableMachineryMenuScan());
			TestScene.save.SetLostPointArtifact("LP_0001", "AF_0001");
			Assert.True(gm.IsEnableMachineryMenuScan());
			// Writes the gimmick manager's m_machineryCondition field by name. MachineryOnly
			// blocks the switch but keeps the menu; CharacterOnly blocks the menu.
			FieldScene.Set(SingletonMonoBehaviour<FieldGimmickManager>.instance, "m_machineryCondition", ExcelDefine.MachineryCondition.MachineryOnly);
			Assert.False(gm.IsEnableMachinerySwitch());
			Assert.True(gm.IsEnableMachineryMenu());
			FieldScene.Set(SingletonMonoBehaviour<FieldGimmickManager>.instance, "m_machineryCondition", ExcelDefine.MachineryCondition.CharacterOnly);
			Assert.False(gm.IsEnableMachineryMenu());
			FieldScene.Set(SingletonMonoBehaviour<FieldGimmickManager>.instance, "m_machineryCondition", ExcelDefine.MachineryCondition.None);
			// With the condition at None, event value 2008 on its own blocks the switch.
			TestScene.save.SetEventValue(2008, 1);
			Assert.False(gm.IsEnableMachinerySwitch());

			TestScene.save.scenarioProgress = 50000;
			// At progress 50000 this floor puts the machinery into Deplaning, and the menu closes.
			gm.SetActiveFloorData("ma_0201_01_D");
			Assert.Equal(MachineryState.Deplaning, TestScene.save.machineryState);
			Assert.False(gm.IsEnableMachineryMenu());
			// With CP_0001 out of the party, machinery is disabled altogether.
			TestScene.save.GetPlayerParameter("CP_0001").m_isPartyIn = false;
			Assert.False(gm.IsEnableMachinery());
		}

		[Fact]
		public void MachineryBoostEnergyAndScanTime()
		{
			FieldScene scene = TestScene.Load();
			GameManager gm = TestScene.gm;
			gm.SetMachineryEnergyMax(120);
			gm.SetMachineryEnergy(5);
			// Recovery fills energy to the maximum, taking it from 5 to 120.
			gm.RecoveryMachineryEnergy();
			Assert.Equal(120, gm.GetMachineryEnergy());
			gm.SetEnableMachineryBoost(true);
			Assert.True(gm.IsEnableMachineryBoost());
			gm.SetMachineryBoostTime(3);
			Assert.True(gm.IsMachineryBoost());
			// An event start ends an active boost.
			gm.Notify(Notification.EventStart);
			Assert.False(gm.IsMachineryBoost());

			gm.SetEnableMachineryScan(true);
			Assert.False(gm.IsEnableMachineryScan());
			// Scan becomes available only once the enemy manager holds an enemy.
			TestScene.Character(new EnemyParameter { m_characterId = "EN_0001", m_level = 1 }, SingletonMonoBehaviour<FieldEnemyManager>.instance.characterList);
			Assert.True(gm.IsEnableMachineryScan());
			// A scan time of -1 means limitless. While a limitless scan runs, starting another is
			// not allowed.
			gm.SetMachineryScanTime(-1);
			Assert.True(gm.IsMachineryScanLimitless());
			Assert.False(gm.IsEnableMachineryScan());
			TestScene.Frame();
			// Subtracting time does not end a limitless scan.
			gm.SubMachineryScanTime();
			Assert.True(gm.IsMachineryScan());
			gm.SetMachineryScanTime(0.3f);
			// Each subtraction removes one 0.25 s frame. From 0.3 the first leaves 0.05, still
			// scanning; the second stops at 0 instead of -0.2.
			gm.SubMachineryScanTime();
			Assert.True(gm.IsMachineryScan());
			gm.SubMachineryScanTime();
			Assert.False(gm.IsMachineryScan());
			Assert.Equal(0, gm.GetMachineryScanTime());
		}

		[Fact]
		public void ScanResultMarksEnemiesByLevelAndShowsTheirIcons()
		{
			TestScene.Load();
			List<FieldCharacter> enemies = SingletonMonoBehaviour<FieldEnemyManager>.instance.characterList;
			// The party's average level is (10 + 14) / 2 = 12; the margins are 5.
			EnemyParameter red = new EnemyParameter { m_characterId = "EN_RED", m_level = 17 };
			EnemyParameter yellow = new EnemyParameter { m_characterId = "EN_YELLOW", m_level = 16 };
			EnemyParameter blue = new EnemyParameter { m_characterId = "EN_BLUE", m_level = 7 };
			EnemyParameter guarded = new EnemyParameter { m_characterId = "EN_GUARDED", m_level = 1 };
			// This flag makes the enemy Yellow even at level 1, which would otherwise be far into
			// the Blue range.
			guarded.m_enemySetData.m_noScanAnnihilate = true;
			foreach(EnemyParameter parameter in new[] { red, yellow, blue, guarded })
			{
				TestScene.Character(parameter, enemies);
			}
			Assert.Equal(12, SingletonMonoBehaviour<FieldPartyManager>.instance.GetAverageLevel());
			TestScene.gm.SetMachineryScanResult();
			// The boundaries are inclusive: 17 = 12 + 5 is Red, 16 is Yellow, and 7 = 12 − 5 is
			// Blue.
			Assert.Equal(ExcelDefine.MachineryScanLevel.Red, red.machineryScanLevel);
			Assert.Equal(ExcelDefine.MachineryScanLevel.Yellow, yellow.machineryScanLevel);
			Assert.Equal(ExcelDefine.MachineryScanLevel.Blue, blue.machineryScanLevel);
			Assert.Equal(ExcelDefine.MachineryScanLevel.Yellow, guarded.machineryScanLevel);
			// The icon window appears after these frames, with one icon per scanned enemy.
			for(int i=0; i<4; ++i)
			{
				TestScene.Frame();
			}
			GameObject window = TestScene.gm.gameObject.FindInChildren("UiScanResultIconWindow");
			Assert.Equal(4, window.transform.childCount);
			Assert.Equal("icon_scan_Red", window.transform.GetChild(0).gameObject.GetComponent<UnityEngine.UI.Image>().sprite.name);
			// Reset clears each enemy's level at once, but the icon window is removed only on the
			// next frame.
			TestScene.gm.ResetMachineryScanResult();
			Assert.Equal(ExcelDefine.MachineryScanLevel.None, red.machineryScanLevel);
			TestScene.Frame();
			Assert.Null(TestScene.gm.gameObject.FindInChildren("UiScanResultIconWindow"));
		}

		[Fact]
		public void NotifyTellsTheManagersWhatTheyHold()
		{
			FieldScene scene = TestScene.Load();
			FieldCharacter member = TestScene.Character(new PlayerParameter { m_characterId = "CP_0001" }, SingletonMonoBehaviour<FieldPartyManager>.instance.characterList);
			FieldCharacter npc = TestScene.Character(new CharacterParameter { m_characterId = "NPC_0001" }, SingletonMonoBehaviour<FieldNpcManager>.instance.characterList);
			FieldCharacter airship = TestScene.Character(new CharacterParameter { m_characterId = "ASP_0001" });
			SingletonMonoBehaviour<FieldGimmickManager>.instance.airShip = airship;
			EventManager.LimitParam timeLimit = new EventManager.LimitParam { m_value = 1 };
			SingletonMonoBehaviour<EventManager>.instance.timeLimitParam = timeLimit;
			// This click is made before the event starts, and the loop below shows no action input
			// gets through while the event runs.
			scene.virtualPadButtons[0].Click();
			// EventStart marks each manager's characters and the airship as in an event, and hides
			// the virtual pad.
			TestScene.gm.Notify(Notification.EventStart);
			Assert.True(member.isEvent && npc.isEvent && airship.isEvent);
			Assert.False(SingletonMonoBehaviour<UiManager>.instance.uiVirtualPad.showing);
			for(int i=0; i<8; ++i)
			{
				TestScene.Frame();
				Assert.False(TestScene.gm.isInputAction);
			}
			Assert.False(TestScene.gm.IsGameOver());
			TestScene.gm.Notify(Notification.EventEnd);
			Assert.False(member.isEvent);
			Assert.True(SingletonMonoBehaviour<UiManager>.instance.uiVirtualPad.showing);
			// At a time scale of 0 the time limit does not run down.
			TestScene.gm.timeScale = 0.0f;
			TestScene.Frame();
			Assert.Equal(1.0f, timeLimit.m_value);
			TestScene.gm.timeScale = 1.0f;
			// Four 0.25 s frames use up the one-second limit, which leads to game over.
			for(int i=0; i<4; ++i)
			{
				TestScene.Frame();
			}
			Assert.True(TestScene.gm.IsGameOver());
		}

		[Fact]
		public void CreatedCharactersShowTheHeadOnceTheEventValueIsSet()
		{
			TestScene.Load();
			FieldCharacter character = TestScene.Character(new PlayerParameter { m_characterId = "CP_0008" });
			GameObject head = new GameObject("headOBJ");
			// The head starts inactive under the character. The helmet sits one level deeper,
			// under body, so the lookup must search below direct children.
			head.transform.parent = character.transform;
			head.SetActive(false);
			GameObject body = new GameObject("body");
			body.transform.parent = character.transform;
			GameObject helmet = new GameObject("helmetOBJ");
			helmet.transform.parent = body.transform;
			// Creating the character as a party member leaves the head hidden.
			TestScene.gm.OnCreateParty(character);
			Assert.False(head.activeSelf);
			TestScene.save.SetEventValue(2006, 1);
			// Even with event value 2006 set, this call keeps the head hidden.
			TestScene.gm.OnCreateCharacter("CP_0001", character.gameObject);
			Assert.False(head.activeSelf);
			// Only the NPC hook shows the head and hides the nested helmet.
			TestScene.gm.OnCreateNpc(character);
			Assert.True(head.activeSelf);
			Assert.False(helmet.activeSelf);
		}
	}
}
