using UnityEngine;

/// <summary>
/// Draws editor grid lines over the visible area of the scene camera.
/// </summary>
public class DrawGrid : MonoBehaviour {
	public static DrawGrid Instance;
	public float gridSize;
	public Color color = Color.white;
	// Use this for initialization
	void Awake () {
		Instance = this;
	}
	
	void OnDrawGizmos () {
		Gizmos.color = color;
		//get top right and bottom left
		Vector2 max = Camera.current.ViewportToWorldPoint( Vector2.zero );
		Vector2 min = Camera.current.ViewportToWorldPoint( new Vector2( 1, 1 ) );
		
		int numX = Mathf.CeilToInt((min.x - max.x)/gridSize);
		int startX = Mathf.FloorToInt( max.x/gridSize );

		for( int i = startX; i < startX + numX + 1; i++ ) {
			// Lines are offset half a cell so grid points fall in cell centres.
			float injectedX = (i - 0.5f) * gridSize;
			Vector3 t = new Vector3( injectedX, min.y, 1 );
			Vector3 b = new Vector3( injectedX, max.y, 1);

			Gizmos.DrawLine( t, b );

		}
		numX = Mathf.CeilToInt((min.y - max.y)/gridSize);
		int startY = Mathf.FloorToInt( max.y/gridSize );

		for( int i = startY; i < startY + numX + 1; i++ ) {
			float injectedY = (i - 0.5f) * gridSize;
			Vector3 l = new Vector3( min.x, injectedY, 1 );
			Vector3 r = new Vector3( max.x, injectedY, 1);
			
			Gizmos.DrawLine( l, r );
			
		}

	}
}
