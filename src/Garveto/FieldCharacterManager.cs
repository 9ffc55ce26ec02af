using System.Collections.Generic;
using UnityEngine;

namespace Garveto
{
	/// <summary>
	/// Base of the managers that hold the field characters they place.
	/// </summary>
	public class FieldCharacterManager<T> : SingletonMonoBehaviour<T> where T : FieldCharacterManager<T>
	{
		private List<FieldCharacter> m_characterList = new List<FieldCharacter>();

		/// <summary>
		/// The characters placed.
		/// </summary>
		public List<FieldCharacter> characterList
		{
			get
			{
				return m_characterList;
			}
		}

		/// <summary>
		/// Number of characters placed.
		/// </summary>
		public int characterCount
		{
			get
			{
				return m_characterList.Count;
			}
		}

		/// <summary>
		/// Tells every character placed.
		/// </summary>
		public void Notify(Notification notification)
		{
			for(int i=0; i<m_characterList.Count; ++i)
			{
				m_characterList[i].Notify(notification);
			}
		}
	}
}
