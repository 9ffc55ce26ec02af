// Stand-in for the Unity engine: meshes and the components that hold them.
namespace UnityEngine
{
	/// <summary>Triangle mesh data.</summary>
	public class Mesh : Object
	{
		Vector3[] m_Vertices = new Vector3[0];
		int[] m_Triangles = new int[0];

		/// <summary>A copy of the vertex positions.</summary>
		public Vector3[] vertices
		{
			get => (Vector3[])m_Vertices.Clone();
			set => m_Vertices = value is null ? new Vector3[0] : (Vector3[])value.Clone();
		}

		/// <summary>A copy of the triangle vertex indices.</summary>
		public int[] triangles
		{
			get => (int[])m_Triangles.Clone();
			set => m_Triangles = value is null ? new int[0] : (int[])value.Clone();
		}

		/// <summary>The local axis-aligned box around the vertices.</summary>
		public Bounds bounds
		{
			get
			{
				if (m_Vertices.Length == 0)
					return new Bounds(Vector3.zero, Vector3.zero);
				Bounds box = new Bounds(m_Vertices[0], Vector3.zero);
				foreach (Vector3 vertex in m_Vertices)
					box.Encapsulate(vertex);
				return box;
			}
		}
	}

	/// <summary>Holds the mesh of an object.</summary>
	public class MeshFilter : Component
	{
		Mesh m_Mesh;

		/// <summary>The mesh (same slot as sharedMesh).</summary>
		public Mesh mesh { get => m_Mesh; set => m_Mesh = value; }
		/// <summary>The mesh (same slot as mesh).</summary>
		public Mesh sharedMesh { get => m_Mesh; set => m_Mesh = value; }
	}

	/// <summary>Draws the object's MeshFilter mesh.</summary>
	public class MeshRenderer : Component
	{
		/// <summary>World-space box around the mesh's local bounds; empty at the object's position when there is no mesh.</summary>
		public Bounds bounds
		{
			get
			{
				MeshFilter filter = GetComponent<MeshFilter>();
				Mesh mesh = filter is null ? null : filter.sharedMesh;
				if (mesh is null || mesh.m_Destroyed || mesh.vertices.Length == 0)
					return new Bounds(transform.position, Vector3.zero);
				Bounds local = mesh.bounds;
				Vector3 low = local.min;
				Vector3 high = local.max;
				Bounds world = new Bounds(transform.TransformPoint(low), Vector3.zero);
				for (int corner = 1; corner < 8; corner++)
				{
					Vector3 point = new Vector3((corner & 1) != 0 ? high.x : low.x, (corner & 2) != 0 ? high.y : low.y, (corner & 4) != 0 ? high.z : low.z);
					world.Encapsulate(transform.TransformPoint(point));
				}
				return world;
			}
		}
	}

	/// <summary>A collider shaped by a mesh.</summary>
	public class MeshCollider : Component
	{
		/// <summary>The collision mesh.</summary>
		public Mesh sharedMesh { get; set; }
	}
}
