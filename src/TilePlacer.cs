using UnityEngine;

/// <summary>
/// Two-click tile placement: first click fixes the start cell, moving then sizes the area, second
/// click ends it.
/// </summary>
public class TilePlacer : MonoBehaviour {
	private enum PlaceState {
		kNone,
		kInitSet
	}

	public Material currentMaterial;
	public SquareMeshGenerator generator;
	PlaceState placeState;
	Vector2 currentGridSpace;

	Vector2 currentSize;
	// Use this for initialization
	void Start () {
		currentSize = new Vector2( 1, 1 );
		currentGridSpace = new Vector2( 0, 0 );
	}
	
	public void UpdateMouseGridLoc ( Vector2 grid ) {
		//check what type of update
		switch( placeState ) {
			case PlaceState.kNone:
				//we need to move the position of the square
				currentGridSpace = grid;
				
	
				break;
			case PlaceState.kInitSet:
				//the square start didn't move so we need to expand
				//calculate the new size 
				currentSize = grid - currentGridSpace;
				break;
		}
		
		this.RedrawPreview();
	}
	
	void RedrawPreview() {
		//reset the grid size so we don't keep making it smaller
		generator.SetGridSize( 1 );
		generator.SetSize( currentSize );
		generator.SetCenter( currentGridSpace );
		generator.GenerateMesh();

	}

	void FinalizeCurrent() {
		//place the previewed tile as an object of its own, then start over at one cell
		GameObject tile = new GameObject( "Tile" );
		tile.AddComponent<MeshFilter>().mesh = generator.GetComponent<MeshFilter>().mesh;
		tile.AddComponent<Renderer>().material = currentMaterial;
		currentSize = new Vector2( 1, 1 );
	}

	public void MouseClicked() {
		switch( placeState ) {
		case PlaceState.kNone:
			//we need to set the size/finalize size
			placeState = PlaceState.kInitSet;
			break;
		case PlaceState.kInitSet:
			//finalize, goto kNone
			FinalizeCurrent();
			placeState = PlaceState.kNone;
			break;
		}
	}
		
}
