using UnityEngine;

namespace Garveto
{
	/// <summary>
	/// A character placed in the field, with its parameter.
	/// </summary>
	public class FieldCharacter : BaseMonoBehaviour
	{
		// The engine's built-in navigation areas.
		private const int NAV_MESH_AREA_WALKABLE = 0;
		private const int NAV_MESH_AREA_JUMP = 2;

		[SerializeField] private CharacterParameter m_parameter;

		/// <summary>
		/// Falling off a ledge.
		/// </summary>
		public bool isFalling
		{
			get;
			set;
		}

		/// <summary>
		/// Held still by a running event.
		/// </summary>
		public bool isEvent
		{
			get;
			private set;
		}

		/// <summary>
		/// The parameter as T, or null when it is of another kind.
		/// </summary>
		public T GetParameter<T>() where T : CharacterParameter
		{
			return m_parameter as T;
		}

		/// <summary>
		/// An event holds the character from its start to its end.
		/// </summary>
		public void Notify(Notification notification)
		{
			switch(notification)
			{
				case Notification.EventStart:
					isEvent = true;
					break;
				case Notification.EventEnd:
					isEvent = false;
					break;
			}
		}

		/// <summary>
		/// The navigation area mask of the walkable area and the jump links.
		/// </summary>
		public static int GetNavMeshAreaMask(bool isWalkable, bool isJump)
		{
			int mask = 0;
			if(isWalkable == true)
			{
				mask |= 1 << NAV_MESH_AREA_WALKABLE;
			}
			if(isJump == true)
			{
				mask |= 1 << NAV_MESH_AREA_JUMP;
			}
			return mask;
		}
	}
}
