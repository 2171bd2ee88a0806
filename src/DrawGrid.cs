/*
 * Draws an editor gizmo grid of gridSize cells across whatever the current camera shows, and keeps
 * the last awakened instance in a static field.
 */
using UnityEngine;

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
		Vector2 bottomLeft = Camera.current.ViewportToWorldPoint( Vector2.zero );
		Vector2 topRight = Camera.current.ViewportToWorldPoint( new Vector2( 1, 1 ) );
		
		int numX = Mathf.CeilToInt((topRight.x - bottomLeft.x)/gridSize);
		int startX = Mathf.FloorToInt( bottomLeft.x/gridSize );

		// One line past numX is drawn so the far edge of the view is covered.
		for( int i = startX; i < startX + numX + 1; i++ ) {
			// Lines sit half a cell off multiples of gridSize; with gridSize 2 and the view
			// starting at x 3.2, startX is 1 and the first line is at x 1.
			float lineX = (i - 0.5f) * gridSize;
			Vector3 t = new Vector3( lineX, topRight.y, 1 );
			Vector3 b = new Vector3( lineX, bottomLeft.y, 1);

			Gizmos.DrawLine( t, b );

		}
		int numY = Mathf.CeilToInt((topRight.y - bottomLeft.y)/gridSize);
		int startY = Mathf.FloorToInt( bottomLeft.y/gridSize );

		for( int i = startY; i < startY + numY + 1; i++ ) {
			float lineY = (i - 0.5f) * gridSize;
			Vector3 r = new Vector3( topRight.x, lineY, 1 );
			Vector3 l = new Vector3( bottomLeft.x, lineY, 1);
			
			Gizmos.DrawLine( r, l );
			
		}

	}
}
