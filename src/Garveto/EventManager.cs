using UnityEngine;

namespace Garveto
{
	/// <summary>
	/// The limits an event sets: time left, which runs down outside running events, and count left.
	/// </summary>
	public class EventManager : SingletonMonoBehaviour<EventManager>
	{
		/// <summary>
		/// What is left of a limit.
		/// </summary>
		public class LimitParam
		{
			public float m_value;
		}

		private bool m_isEventRunning;

		/// <summary>
		/// The time limit in force, or null.
		/// </summary>
		public LimitParam timeLimitParam
		{
			get;
			set;
		}

		/// <summary>
		/// The count limit in force, or null.
		/// </summary>
		public LimitParam countLimitParam
		{
			get;
			set;
		}

		/// <summary>
		/// The time limit has run out.
		/// </summary>
		public bool IsTimeLimit()
		{
			return timeLimitParam != null && timeLimitParam.m_value <= 0.0f;
		}

		/// <summary>
		/// The count limit has run out.
		/// </summary>
		public bool IsCountLimit()
		{
			return countLimitParam != null && countLimitParam.m_value <= 0.0f;
		}

		/// <summary>
		/// Events start and end here.
		/// </summary>
		public void Notify(Notification notification)
		{
			switch(notification)
			{
				case Notification.EventStart:
					m_isEventRunning = true;
					break;
				case Notification.EventEnd:
					m_isEventRunning = false;
					break;
			}
		}

		/// <summary>
		/// Runs the time limit down while no event runs.
		/// </summary>
		private void Update()
		{
			if(timeLimitParam == null || m_isEventRunning == true)
			{
				return;
			}
			timeLimitParam.m_value = Mathf.Max(0.0f, timeLimitParam.m_value - Time.deltaTime);
		}
	}
}
