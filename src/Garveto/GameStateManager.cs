using System.Collections.Generic;
using UnityEngine;

namespace Garveto
{
	/// <summary>
	/// Runs the states it is given, one after another, a step each frame.
	/// </summary>
	public class GameStateManager : SingletonMonoBehaviour<GameStateManager>
	{
		/// <summary>
		/// A state of the game.
		/// </summary>
		public abstract class State
		{
			/// <summary>
			/// One frame of the state; true once it is over.
			/// </summary>
			public abstract bool Execute();
		}

		private List<State> m_stateList = new List<State>();

		/// <summary>
		/// Queues a state.
		/// </summary>
		public void Add(State state)
		{
			m_stateList.Add(state);
		}

		/// <summary>
		/// Runs the first state a frame and drops it once it is over.
		/// </summary>
		private void Update()
		{
			if(m_stateList.Count > 0 && m_stateList[0].Execute() == true)
			{
				m_stateList.RemoveAt(0);
			}
		}
	}
}
