using UnityEngine;

namespace Garveto
{
	/// <summary>
	/// A component of which one instance is reached through the static instance, set when it wakes.
	/// </summary>
	public class SingletonMonoBehaviour<T> : BaseMonoBehaviour where T : SingletonMonoBehaviour<T>
	{
		/// <summary>
		/// The component that woke last; it compares equal to null once destroyed.
		/// </summary>
		public static T instance
		{
			get;
			private set;
		}

		/// <summary>
		/// Registers this component as the instance.
		/// </summary>
		protected virtual void Awake()
		{
			instance = (T)this;
		}
	}
}
