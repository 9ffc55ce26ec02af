using System;

namespace Garveto
{
	/// <summary>
	/// A playable character: party membership, its machine and the food buff on it.
	/// </summary>
	[Serializable]
	public class PlayerParameter : CharacterParameter
	{
		public bool m_isPartyIn;
		public bool m_isHaveMachinery;
		public bool m_isMachinery;
		public bool m_isMachinerySave;

		private BuffDebuffParameter m_foodBuff;
		private bool m_isFoodBuffArtifactCorrect;

		/// <summary>
		/// In the party.
		/// </summary>
		public bool isPartyIn
		{
			get
			{
				return m_isPartyIn;
			}
		}

		/// <summary>
		/// Owns a machine.
		/// </summary>
		public bool isHaveMachinery
		{
			get
			{
				return m_isHaveMachinery;
			}
		}

		/// <summary>
		/// Rides its machine now.
		/// </summary>
		public bool isMachinery
		{
			get
			{
				return m_isMachinery;
			}
		}

		/// <summary>
		/// Rode its machine when the game was saved.
		/// </summary>
		public bool isMachinerySave
		{
			get
			{
				return m_isMachinerySave;
			}
		}

		/// <summary>
		/// The buff of the food eaten, or null.
		/// </summary>
		public BuffDebuffParameter foodBuff
		{
			get
			{
				return m_foodBuff;
			}
		}

		/// <summary>
		/// Whether artifacts correct the food buff.
		/// </summary>
		public bool isFoodBuffArtifactCorrect
		{
			get
			{
				return m_isFoodBuffArtifactCorrect;
			}
		}

		/// <summary>
		/// Puts the food's buff on this character.
		/// </summary>
		public void SetFoodBuff(BuffDebuffParameter buff, bool isArtifactCorrect)
		{
			m_foodBuff = buff;
			m_isFoodBuffArtifactCorrect = isArtifactCorrect;
		}

		/// <summary>
		/// Takes the food buff off.
		/// </summary>
		public void ClearFoodBuff()
		{
			m_foodBuff = null;
			m_isFoodBuffArtifactCorrect = false;
		}
	}
}
