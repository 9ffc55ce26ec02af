using System.Collections.Generic;
using UnityEngine;

namespace Garveto
{
	/// <summary>
	/// The party in the field and the character the player controls.
	/// </summary>
	public class FieldPartyManager : FieldCharacterManager<FieldPartyManager>
	{
		/// <summary>
		/// The character the player controls, or null.
		/// </summary>
		public FieldCharacter controlCharacter
		{
			get;
			set;
		}

		/// <summary>
		/// The party members' average level, rounded down; 0 with nobody in the party.
		/// </summary>
		public int GetAverageLevel()
		{
			int total = 0;
			int count = 0;
			List<PlayerParameter> list = SingletonMonoBehaviour<SaveDataManager>.instance.playerParameterList;
			for(int i=0; i<list.Count; ++i)
			{
				if(list[i].isPartyIn == false) continue;
				total += list[i].level;
				count++;
			}
			return count > 0 ? total / count : 0;
		}
	}
}
