/*
 * Checks the example's tutorial window and the shared UI lookups by loading a fresh scene,
 * pressing joystick keys through TestScene one frame at a time, and asserting on the window's
 * text, colour, images, sound and state. Each test loads its own scene before doing anything else.
 * Open adds one frame beyond the load's own frame before the first key press. Where a test presses
 * the same key twice, it puts an empty frame between the two presses.
 */
using Garveto;
using Garveto.Example;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Garveto.Tests
{
	public class UiTests
	{
		/// <summary>
		/// Pad symbols mapped to the joystick button codes that the tests hand to the input.
		/// </summary>
		private const KeyCode CIRCLE = KeyCode.JoystickButton2;
		private const KeyCode CROSS = KeyCode.JoystickButton1;
		private const KeyCode L1 = KeyCode.JoystickButton4;
		private const KeyCode R1 = KeyCode.JoystickButton5;

		/// <summary>
		/// Opens the tutorial and lets its open clip end.
		/// </summary>
		private static FieldScene Open(string tutorialId, bool isCloseCross = true, System.Action onClose = null)
		{
			FieldScene scene = TestScene.Load();
			scene.tutorialWindow.Open(tutorialId, isCloseCross, true, onClose);
			TestScene.Frame();
			return scene;
		}

		[Fact]
		public void TutorialOpensPagesByKeysAndClosesWithItsCallback()
		{
			bool closed = false;
			FieldScene scene = Open("TU_0001", true, () => closed = true);
			Assert.Equal("Walking", scene.tutorialTitle.text);
			Assert.Equal("Tilt the stick to walk.", scene.tutorialText.text);
			Assert.True(scene.tutorialImages[0].gameObject.activeSelf);
			Assert.Equal("tutorial_walk", scene.tutorialImages[0].sprite.name);
			Assert.False(scene.tutorialImages[1].gameObject.activeSelf);
			TestScene.Frame(CIRCLE);
			Assert.Equal("Hold R2 to walk faster.", scene.tutorialText.text);
			Assert.Equal(SeKey.NextDesc, SingletonMonoBehaviour<SoundManager>.instance.lastSe);
			// Cross starts the close, but the window is still showing in that frame. Only after
			// one more frame has the callback run and the window been destroyed, which Unity's
			// overloaded == reports as null.
			TestScene.Frame(CROSS);
			Assert.True(scene.tutorialWindow.showing);
			TestScene.Frame();
			Assert.True(closed);
			Assert.True(scene.tutorialWindow == null);
		}

		[Fact]
		public void TutorialBacklogRereadsEarlierPagesAndReturns()
		{
			FieldScene scene = Open("TU_0001");
			// On the first page there is no earlier page, so L1 leaves the backlog off.
			Assert.False(scene.tutorialWindow.IsEnableBacklog());
			TestScene.Frame(L1);
			Assert.False(scene.tutorialWindow.IsBacklog());
			TestScene.Frame(CIRCLE);
			TestScene.Frame();
			TestScene.Frame(CIRCLE);
			// From the third page, L1 enters the backlog on the second page and shows it in
			// yellow.
			TestScene.Frame(L1);
			Assert.True(scene.tutorialWindow.IsBacklog());
			Assert.True(scene.tutorialBacklogObj.activeSelf);
			Assert.Equal("Hold R2 to walk faster.", scene.tutorialText.text);
			Assert.Equal(Color.yellow, scene.tutorialText.color);
			TestScene.Frame();
			TestScene.Frame(L1);
			Assert.Equal("Tilt the stick to walk.", scene.tutorialText.text);
			TestScene.Frame();
			// A further L1 on the first page stays on that page.
			TestScene.Frame(L1);
			Assert.Equal("Tilt the stick to walk.", scene.tutorialText.text);
			TestScene.Frame(R1);
			TestScene.Frame();
			TestScene.Frame(R1);
			TestScene.Frame();
			TestScene.Frame(R1);
			Assert.Equal("Press Circle to go on.", scene.tutorialText.text);
			// Circle leaves the backlog on the last page without turning it, and the text goes
			// back to white.
			TestScene.Frame(CIRCLE);
			Assert.False(scene.tutorialWindow.IsBacklog());
			Assert.False(scene.tutorialBacklogObj.activeSelf);
			Assert.Equal("Press Circle to go on.", scene.tutorialText.text);
			Assert.Equal(Color.white, scene.tutorialText.color);
			Assert.True(scene.tutorialWindow.showing);
		}

		[Fact]
		public void TutorialWithoutCloseCrossIgnoresCrossUntilTheBacklog()
		{
			FieldScene scene = Open("TU_0001", false);
			TestScene.Frame(CROSS);
			TestScene.Frame();
			Assert.True(scene.tutorialWindow.showing);
			TestScene.Frame(CIRCLE);
			TestScene.Frame(L1);
			TestScene.Frame(CROSS);
			// Cross still ends the backlog here, but without close-by-cross it never closes the
			// window.
			Assert.False(scene.tutorialWindow.IsBacklog());
			Assert.True(scene.tutorialWindow.showing);
		}

		[Fact]
		public void TutorialSkipRunsThroughThePagesAndASecondOpenIsIgnored()
		{
			FieldScene scene = Open("TU_0002");
			Assert.False(scene.tutorialImageRoot.activeSelf);
			// A second Open while a tutorial is showing is ignored, so the title stays that of
			// TU_0002.
			scene.tutorialWindow.Open("TU_0001", true);
			Assert.Equal("Camp", scene.tutorialTitle.text);
			// With skip set, two frames take the window through its pages and destroy it.
			scene.tutorialWindow.skip = true;
			TestScene.Frame();
			TestScene.Frame();
			Assert.True(scene.tutorialWindow == null);
		}

		[Fact]
		public void TutorialOfAnUnknownIdDoesNotOpen()
		{
			FieldScene scene = TestScene.Load();
			scene.tutorialWindow.Open("TU_9999", true);
			// The window survives an unknown id and is only left hidden.
			Assert.False(scene.tutorialWindow.showing);
		}

		[Fact]
		public void UiBaseMonoBehaviourCachesItsLookupsAndRefillsDestroyedOnes()
		{
			FieldScene scene = TestScene.Load();
			UiSelectableController button = scene.virtualPadButtons[0];
			Assert.Same(button.transform, button.rectTransform);
			Assert.Same(scene.tutorialWindow.transform, scene.tutorialWindow.rectTransform);
			Canvas canvas = button.rootCanvas;
			Assert.Equal("Canvas", canvas.name);
			Assert.Same(canvas.GetComponent<CanvasScaler>(), button.rootCanvasScaler);
			Assert.Same(canvas.GetComponent<UiRootController>(), button.uiRootCtrl);
			Selectable selectable = button.selectable;
			Assert.Same(button.GetComponent<Selectable>(), selectable);
			// DestroyImmediate removes the component at once, so the getter must find the newly
			// added one rather than keep the destroyed reference.
			Object.DestroyImmediate(selectable);
			Selectable replaced = button.gameObject.AddComponent<Selectable>();
			Assert.Same(replaced, button.selectable);
		}
	}
}
