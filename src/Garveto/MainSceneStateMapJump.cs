using UnityEngine;

namespace Garveto
{
	/// <summary>
	/// Arriving by map jump: the new floor becomes the active one and the controlled character is put
	/// at the jump's destination.
	/// </summary>
	public class MainSceneStateMapJump : GameStateManager.State
	{
		/// <summary>
		/// Waits for the new scene, then runs once and is over.
		/// </summary>
		public override bool Execute()
		{
			if(SingletonMonoBehaviour<SceneChangeManager>.instance.isChanging == true)
			{
				return false;
			}
			GameManager gameManager = SingletonMonoBehaviour<GameManager>.instance;
			gameManager.SetActiveFloorData(SceneChangeManager.currentSceneName);
			gameManager.SetFloorIn(SceneChangeManager.currentSceneName);
			MstPlacementCollisionData.Param destination = gameManager.GetMapJumpDestinationData();
			FieldCharacter character = SingletonMonoBehaviour<FieldPartyManager>.instance.controlCharacter;
			if(destination != null && character != null)
			{
				character.transform.position = new Vector3(destination.m_positionX, destination.m_positionY, destination.m_positionZ);
			}
			return true;
		}
	}
}
