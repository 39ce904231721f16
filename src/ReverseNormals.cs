using UnityEngine;

/// <summary>
/// Sample script that reverses the direction of 
/// the normals on a mesh, turning it inside-out.
/// 
/// Requires a Mesh Filter and a Mesh Collider component.
/// </summary>
[RequireComponent(typeof(MeshFilter))]
[RequireComponent(typeof(MeshCollider))]

public class ReverseNormals : MonoBehaviour {
	void Start () {
		var filter = GetComponent(typeof(MeshFilter)) as MeshFilter;
		if (filter != null) {
			Mesh mesh = filter.mesh;
			Vector3[] normals = mesh.normals;
			// Negating every normal turns the lighting inward. The triangle winding is flipped
			// below as well, or the inner faces would be culled.
			for (var i=0;i<normals.Length;i++)
				normals[i] = -normals[i];
			mesh.normals = normals;

			for (var m=0;m<mesh.subMeshCount;m++) {
				int[] triangles = mesh.GetTriangles(m);
				// Swapping two indices of each triangle reverses its winding, so its back face
				// becomes the front face.
				for (var i=0;i<triangles.Length;i+=3) {
					int temp = triangles[i + 0];
					triangles[i + 0] = triangles[i + 1];
					triangles[i + 1] = temp;
				}
				mesh.SetTriangles(triangles, m);
			}
		}
		GetComponent<MeshCollider>().sharedMesh = filter.mesh; // for real-time collider update
	}
}
