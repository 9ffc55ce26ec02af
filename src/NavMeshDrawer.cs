/*
 * Rebuilds a mesh from the current NavMesh triangulation on Start and OnEnable, in edit mode too.
 * The mesh goes into both the MeshFilter and the MeshCollider.
 */
using UnityEngine;
using UnityEngine.AI;

[ExecuteInEditMode]
[RequireComponent(typeof(MeshFilter))]
[RequireComponent(typeof(MeshRenderer))]
[RequireComponent(typeof(MeshCollider))]
public class NavMeshDrawer : MonoBehaviour {
	/// <summary>
	/// The mesh that the last Draw made; the next Draw destroys it.
	/// </summary>
	private Mesh m_mesh;

	void Start () {
		this.Draw();
	}

	void OnEnable () {
		this.Draw();	
	}

	void Draw () {
		var meshData = NavMesh.CalculateTriangulation();

		// Destroying the previous mesh stops each redraw from leaving an orphaned mesh behind.
		if (m_mesh != null) {
			DestroyImmediate(m_mesh);
		}
		var mesh = new Mesh();
		m_mesh = mesh;

		mesh.vertices = meshData.vertices;
		mesh.triangles = meshData.indices;

		MeshFilter filter = GetComponent<MeshFilter>();
		filter.mesh = mesh;

		MeshCollider collider = GetComponent<MeshCollider>();
		collider.sharedMesh = mesh;
	}
}
