using UnityEngine;

/// <summary>
/// Makes a quad of the given size and centre, in grid units, into its MeshFilter.
/// </summary>
public class SquareMeshGenerator : MonoBehaviour {
	private float gridSize = 1;
	private Vector2 size;
	private Vector2 center;

	public void SetGridSize( float gridSize ) {
		this.gridSize = gridSize;
	}

	public void SetSize( Vector2 size ) {
		this.size = size;
	}

	public void SetCenter( Vector2 center ) {
		this.center = center;
	}

	/// <summary>
	/// A new mesh each time, so a mesh handed on is not changed by the next one.
	/// </summary>
	public void GenerateMesh() {
		Vector2 min = ( center - size / 2 ) * gridSize;
		Vector2 max = ( center + size / 2 ) * gridSize;
		Mesh mesh = new Mesh();
		mesh.vertices = new Vector3[] {
			new Vector3( min.x, min.y ), new Vector3( max.x, min.y ), new Vector3( max.x, max.y ), new Vector3( min.x, max.y )
		};
		mesh.triangles = new int[] { 0, 2, 1, 0, 3, 2 };
		GetComponent<MeshFilter>().mesh = mesh;
	}
}
