using UnityEngine;
using UnityEngine.AI;

namespace Garveto
{
	/// <summary>
	/// Drives the object's navigation agent.
	/// </summary>
	public class NavMeshController : BaseMonoBehaviour
	{
		private NavMeshAgent m_agent;

		/// <summary>
		/// Finds the agent, which is added before this controller.
		/// </summary>
		private void Awake()
		{
			m_agent = GetComponent<NavMeshAgent>();
		}

		/// <summary>
		/// Sets the agent's size, areas and avoidance.
		/// </summary>
		public void InitializeAgent(float radius, float height, int areaMask, int avoidancePriority, ObstacleAvoidanceType obstacleAvoidanceType)
		{
			m_agent.radius = radius;
			m_agent.height = height;
			m_agent.areaMask = areaMask;
			m_agent.avoidancePriority = avoidancePriority;
			m_agent.obstacleAvoidanceType = obstacleAvoidanceType;
		}

		/// <summary>
		/// Turns the agent on or off.
		/// </summary>
		public void SetAgentEnable(bool enable)
		{
			m_agent.enabled = enable;
		}

		/// <summary>
		/// Stops the agent's own pathing.
		/// </summary>
		public void StopAutoMove()
		{
			m_agent.isStopped = true;
		}

		/// <summary>
		/// Moves the agent by the offset, which is then what it moved.
		/// </summary>
		public void AddPosition(ref Vector3 offset)
		{
			Vector3 position = transform.position;
			m_agent.Move(offset);
			offset = transform.position - position;
		}
	}
}
