using System;
using System.Collections.Generic;
using UnityEngine;

namespace Garveto
{
	/// <summary>
	/// The state a new game starts from, loaded from Resources/SaveData/NewGame.
	/// </summary>
	public class SaveDataNewGame : ScriptableObject
	{
		public List<PlayerParameter> m_playerParameterList = new List<PlayerParameter>();
		public SaveDataManager.Config m_config = new SaveDataManager.Config();
		public List<SaveDataManager.SubEvent> m_subEventList = new List<SaveDataManager.SubEvent>();
	}
}
