// Stand-in for the Unity engine: keyboard and joystick-button input, fed by the host.
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>Key and button codes.</summary>
	public enum KeyCode
	{
		None,
		A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		Space, Return, KeypadEnter, Escape, UpArrow, DownArrow, LeftArrow, RightArrow,
		JoystickButton0, JoystickButton1, JoystickButton2, JoystickButton3, JoystickButton4,
		JoystickButton5, JoystickButton6, JoystickButton7, JoystickButton8, JoystickButton9,
		JoystickButton10, JoystickButton11, JoystickButton12, JoystickButton13, JoystickButton14,
		JoystickButton15, JoystickButton16, JoystickButton17, JoystickButton18, JoystickButton19
	}

	/// <summary>The input state of the current frame.</summary>
	public static class Input
	{
		internal static HashSet<KeyCode> s_Held = new HashSet<KeyCode>();
		internal static HashSet<KeyCode> s_Previous = new HashSet<KeyCode>();

		/// <summary>True while the key is held this frame.</summary>
		public static bool GetKey(KeyCode key) => s_Held.Contains(key);
		/// <summary>True when the key is held this frame but was not in the previous one.</summary>
		public static bool GetKeyDown(KeyCode key) => s_Held.Contains(key) && !s_Previous.Contains(key);
		/// <summary>The axis value (no smoothing here, so the same as GetAxisRaw).</summary>
		public static float GetAxis(string axisName) => GetAxisRaw(axisName);

		/// <summary>"Horizontal" from the arrows or A/D, "Vertical" from the arrows or W/S; other axes are 0.</summary>
		public static float GetAxisRaw(string axisName)
		{
			switch (axisName)
			{
				case "Horizontal":
					return Pair(KeyCode.RightArrow, KeyCode.D, KeyCode.LeftArrow, KeyCode.A);
				case "Vertical":
					return Pair(KeyCode.UpArrow, KeyCode.W, KeyCode.DownArrow, KeyCode.S);
				default:
					return 0f;
			}
		}

		static float Pair(KeyCode positive, KeyCode altPositive, KeyCode negative, KeyCode altNegative)
		{
			float value = 0f;
			if (GetKey(positive) || GetKey(altPositive))
				value += 1f;
			if (GetKey(negative) || GetKey(altNegative))
				value -= 1f;
			return value;
		}

		internal static void EndFrame() => s_Previous = new HashSet<KeyCode>(s_Held);

		internal static void Reset()
		{
			s_Held = new HashSet<KeyCode>();
			s_Previous = new HashSet<KeyCode>();
		}
	}
}
