using UnityEngine;

namespace Garveto
{
	/// <summary>
	/// Reads the pad and the keyboard from the engine's Input: pressed this frame (isInput*) and
	/// held (isRepeat*). The pad's buttons are the engine's joystick buttons.
	/// </summary>
	public class InputDeviceManager : SingletonMonoBehaviour<InputDeviceManager>
	{
		/// <summary>
		/// Physical keys a KeyConfig slot can be mapped to: the pad's buttons and keyboard keys.
		/// </summary>
		public enum KeyMap
		{
			Invalid,
			Circle,
			Cross,
			Square,
			Triangle,
			L1,
			R1,
			L2,
			R2,
			Start,
			KeyA,
			KeyB,
			KeyC,
			KeyD,
			KeyE,
			KeyF,
			KeyG,
			KeyH,
			KeyI,
			KeyJ,
			KeyK,
			KeyL,
			KeyM,
			KeyN,
			KeyO,
			KeyP,
			KeyQ,
			KeyR,
			KeyS,
			KeyT,
			KeyU,
			KeyV,
			KeyW,
			KeyX,
			KeyY,
			KeyZ,
			Key0,
			Key1,
			Key2,
			Key3,
			Key4,
			Key5,
			Key6,
			Key7,
			Key8,
			Key9,
			KeySpace,
			KeyEnter,
		}

		// The pad's buttons as the engine numbers them.
		private const KeyCode PAD_SQUARE = KeyCode.JoystickButton0;
		private const KeyCode PAD_CROSS = KeyCode.JoystickButton1;
		private const KeyCode PAD_CIRCLE = KeyCode.JoystickButton2;
		private const KeyCode PAD_TRIANGLE = KeyCode.JoystickButton3;
		private const KeyCode PAD_L1 = KeyCode.JoystickButton4;
		private const KeyCode PAD_R1 = KeyCode.JoystickButton5;
		private const KeyCode PAD_L2 = KeyCode.JoystickButton6;
		private const KeyCode PAD_R2 = KeyCode.JoystickButton7;
		private const KeyCode PAD_START = KeyCode.JoystickButton9;
		private const KeyCode PAD_L3 = KeyCode.JoystickButton10;
		private const KeyCode PAD_R3 = KeyCode.JoystickButton11;

		/// <summary>
		/// Circle pressed this frame.
		/// </summary>
		public bool isInputCircle
		{
			get
			{
				return Input.GetKeyDown(PAD_CIRCLE);
			}
		}
		/// <summary>
		/// Cross pressed this frame.
		/// </summary>
		public bool isInputCross
		{
			get
			{
				return Input.GetKeyDown(PAD_CROSS);
			}
		}
		/// <summary>
		/// Square pressed this frame.
		/// </summary>
		public bool isInputSquare
		{
			get
			{
				return Input.GetKeyDown(PAD_SQUARE);
			}
		}
		/// <summary>
		/// Triangle pressed this frame.
		/// </summary>
		public bool isInputTriangle
		{
			get
			{
				return Input.GetKeyDown(PAD_TRIANGLE);
			}
		}
		/// <summary>
		/// L1 pressed this frame.
		/// </summary>
		public bool isInputL1
		{
			get
			{
				return Input.GetKeyDown(PAD_L1);
			}
		}
		/// <summary>
		/// R1 pressed this frame.
		/// </summary>
		public bool isInputR1
		{
			get
			{
				return Input.GetKeyDown(PAD_R1);
			}
		}
		/// <summary>
		/// L2 pressed this frame.
		/// </summary>
		public bool isInputL2
		{
			get
			{
				return Input.GetKeyDown(PAD_L2);
			}
		}
		/// <summary>
		/// R2 pressed this frame.
		/// </summary>
		public bool isInputR2
		{
			get
			{
				return Input.GetKeyDown(PAD_R2);
			}
		}
		/// <summary>
		/// Start pressed this frame.
		/// </summary>
		public bool isInputStart
		{
			get
			{
				return Input.GetKeyDown(PAD_START);
			}
		}
		/// <summary>
		/// L3 pressed this frame.
		/// </summary>
		public bool isInputL3
		{
			get
			{
				return Input.GetKeyDown(PAD_L3);
			}
		}
		/// <summary>
		/// R3 pressed this frame.
		/// </summary>
		public bool isInputR3
		{
			get
			{
				return Input.GetKeyDown(PAD_R3);
			}
		}
		/// <summary>
		/// Circle held.
		/// </summary>
		public bool isRepeatCircle
		{
			get
			{
				return Input.GetKey(PAD_CIRCLE);
			}
		}
		/// <summary>
		/// Cross held.
		/// </summary>
		public bool isRepeatCross
		{
			get
			{
				return Input.GetKey(PAD_CROSS);
			}
		}
		/// <summary>
		/// Square held.
		/// </summary>
		public bool isRepeatSquare
		{
			get
			{
				return Input.GetKey(PAD_SQUARE);
			}
		}
		/// <summary>
		/// Triangle held.
		/// </summary>
		public bool isRepeatTriangle
		{
			get
			{
				return Input.GetKey(PAD_TRIANGLE);
			}
		}
		/// <summary>
		/// L1 held.
		/// </summary>
		public bool isRepeatL1
		{
			get
			{
				return Input.GetKey(PAD_L1);
			}
		}
		/// <summary>
		/// R1 held.
		/// </summary>
		public bool isRepeatR1
		{
			get
			{
				return Input.GetKey(PAD_R1);
			}
		}
		/// <summary>
		/// L2 held.
		/// </summary>
		public bool isRepeatL2
		{
			get
			{
				return Input.GetKey(PAD_L2);
			}
		}
		/// <summary>
		/// R2 held.
		/// </summary>
		public bool isRepeatR2
		{
			get
			{
				return Input.GetKey(PAD_R2);
			}
		}
		/// <summary>
		/// Start held.
		/// </summary>
		public bool isRepeatStart
		{
			get
			{
				return Input.GetKey(PAD_START);
			}
		}
		/// <summary>
		/// L3 held.
		/// </summary>
		public bool isRepeatL3
		{
			get
			{
				return Input.GetKey(PAD_L3);
			}
		}
		/// <summary>
		/// R3 held.
		/// </summary>
		public bool isRepeatR3
		{
			get
			{
				return Input.GetKey(PAD_R3);
			}
		}

		/// <summary>
		/// The left stick across, -1 to 1.
		/// </summary>
		public float inputLeftHorizontal
		{
			get
			{
				return Input.GetAxis("Horizontal");
			}
		}

		/// <summary>
		/// The left stick up and down, -1 to 1.
		/// </summary>
		public float inputLeftVertical
		{
			get
			{
				return Input.GetAxis("Vertical");
			}
		}

		/// <summary>
		/// The right stick across, -1 to 1.
		/// </summary>
		public float inputRightHorizontal
		{
			get
			{
				return Input.GetAxis("RightHorizontal");
			}
		}

		/// <summary>
		/// The right stick up and down, -1 to 1.
		/// </summary>
		public float inputRightVertical
		{
			get
			{
				return Input.GetAxis("RightVertical");
			}
		}

		/// <summary>
		/// Whether the key was pressed this frame.
		/// </summary>
		public bool IsDownKeyCode(KeyCode keyCode)
		{
			return Input.GetKeyDown(keyCode);
		}

		/// <summary>
		/// Whether the key is held.
		/// </summary>
		public bool IsKeyCode(KeyCode keyCode)
		{
			return Input.GetKey(keyCode);
		}
	}
}
