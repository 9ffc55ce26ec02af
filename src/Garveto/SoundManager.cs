// Stand-in for the audio device, which is not rebuilt: it keeps what it was last told.
using UnityEngine;

namespace Garveto
{
	/// <summary>
	/// Stand-in for the sound: keeps the sound effect played last and the listener's position.
	/// </summary>
	public class SoundManager : SingletonMonoBehaviour<SoundManager>
	{
		/// <summary>
		/// The sound effect played last.
		/// </summary>
		public SeKey lastSe
		{
			get;
			private set;
		}

		/// <summary>
		/// Where the listener is.
		/// </summary>
		public Vector3 listenerPosition
		{
			get;
			private set;
		}

		/// <summary>
		/// Plays a sound effect.
		/// </summary>
		public void PlaySe(SeKey seKey)
		{
			lastSe = seKey;
		}

		/// <summary>
		/// Moves the listener.
		/// </summary>
		public void SetListenerPosition(Vector3 position)
		{
			listenerPosition = position;
		}
	}
}
