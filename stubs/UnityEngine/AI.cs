// Stand-in for the Unity engine: the navigation mesh and its agents and links.
using System.Collections.Generic;

namespace UnityEngine.AI
{
	/// <summary>Obstacle avoidance quality of an agent.</summary>
	public enum ObstacleAvoidanceType
	{
		/// <summary>No avoidance.</summary>
		NoObstacleAvoidance,
		/// <summary>Low quality.</summary>
		LowQualityObstacleAvoidance,
		/// <summary>Medium quality.</summary>
		MedQualityObstacleAvoidance,
		/// <summary>Good quality.</summary>
		GoodQualityObstacleAvoidance,
		/// <summary>High quality.</summary>
		HighQualityObstacleAvoidance
	}

	/// <summary>The triangles of the baked navigation mesh.</summary>
	public struct NavMeshTriangulation
	{
		/// <summary>Vertex positions.</summary>
		public Vector3[] vertices;
		/// <summary>Triangle vertex indices.</summary>
		public int[] indices;
	}

	/// <summary>Queries on the baked navigation mesh.</summary>
	public static class NavMesh
	{
		internal static Vector3[] s_Vertices = new Vector3[0];
		internal static int[] s_Indices = new int[0];

		/// <summary>Copies of the baked mesh given to the host at scene load (empty when none).</summary>
		public static NavMeshTriangulation CalculateTriangulation()
			=> new NavMeshTriangulation { vertices = (Vector3[])s_Vertices.Clone(), indices = (int[])s_Indices.Clone() };
	}

	/// <summary>An agent that moves on the navigation mesh.</summary>
	public class NavMeshAgent : Behaviour
	{
		/// <summary>Agent radius.</summary>
		public float radius { get; set; } = 0.5f;
		/// <summary>Agent height.</summary>
		public float height { get; set; } = 2f;
		/// <summary>Bit mask of the areas the agent may walk (all by default).</summary>
		public int areaMask { get; set; } = -1;
		/// <summary>Avoidance priority (lower is more important).</summary>
		public int avoidancePriority { get; set; } = 50;
		/// <summary>Obstacle avoidance quality.</summary>
		public ObstacleAvoidanceType obstacleAvoidanceType { get; set; } = ObstacleAvoidanceType.HighQualityObstacleAvoidance;
		/// <summary>Whether the agent is stopped on its path.</summary>
		public bool isStopped { get; set; }

		/// <summary>Moves the agent's transform by the world-space offset when the agent is enabled.</summary>
		public void Move(Vector3 offset)
		{
			if (enabled && gameObject.activeInHierarchy)
				transform.position = transform.position + offset;
		}
	}

	/// <summary>A link between two places of the navigation mesh.</summary>
	public class OffMeshLink : Behaviour
	{
		/// <summary>Whether the link can be crossed both ways.</summary>
		public bool biDirectional { get; set; } = true;
		/// <summary>The navigation area of the link.</summary>
		public int area { get; set; }
		/// <summary>Where the link starts.</summary>
		public Transform startTransform { get; set; }
		/// <summary>Where the link ends.</summary>
		public Transform endTransform { get; set; }
	}
}
