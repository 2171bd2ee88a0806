/*
 * Checks maps parsed from the shipped XML, with marker types, positions scaled to the map size and
 * progress read from the save. It also covers three editor tools: a PNG written from a render
 * texture, a tile placer that previews and then places meshes, and grid gizmos fitted to a scene
 * view. Every test loads the world first so that the singletons and the save path exist.
 */
using System.Globalization;
using System.IO;
using UnityEngine;
using Xunit;

public class MapTests {
	[Fact]
	public void MapsFromShippedXmlWithMarkersAndSavedProgress() {
		World.Load();
		AreaMap forest = MapMgr.Instance.GetMap( "Forest" );
		Assert.Equal( new Vector2( 200, 100 ), forest.GetSize() );
		// Forest is 200 by 100 and holds markers 0 to 2, with marker 1 at a quarter of each side;
		// index 3 is out of range and gives a zero position and no marker.
		Assert.Equal( 3, forest.GetNumberMarkers() );
		MapMarker page = forest.GetMarker( 1 );
		Assert.Equal( MarkerType.kPage, page.GetMarkerType() );
		Assert.Equal( "page_journal_1", page.GetObjectName() );
		Assert.Equal( new Vector2( 0.25f, 0.25f ), forest.GetMarkerPos( 1 ) );
		Assert.Equal( Vector2.zero, forest.GetMarkerPos( 3 ) );
		Assert.Null( forest.GetMarker( 3 ) );
		Assert.Null( MapMgr.Instance.GetMap( "Nowhere" ) );
		AreaMap caves = MapMgr.Instance.GetMap( "Caves" );
		Assert.Equal( MarkerType.kCheckpoint, caves.GetMarker( 0 ).GetMarkerType() );
		Assert.Equal( MarkerType.kPage, caves.GetMarker( 1 ).GetMarkerType() );

		// Saved flags reach a marker only when RefreshIcons runs; marker 2 has no saved flag and
		// stays undiscovered.
		SaveMgr.Instance.SetBool( "page_journal_1_discovered", true );
		SaveMgr.Instance.SetBool( "page_journal_1_collected", true );
		Assert.False( page.GetCollected() );
		forest.RefreshIcons();
		Assert.True( page.GetDiscovered() );
		Assert.True( page.GetCollected() );
		Assert.False( forest.GetMarker( 2 ).GetDiscovered() );

		Sprite image = forest.GetMapImage();
		Assert.True( image );
		// Unloading destroys the sprite, so the same reference then tests false.
		forest.UnloadMap();
		Assert.False( image );
	}

	[Fact]
	public void UnknownMarkerTypeReadsAsCheckpointAndNumbersReadWithDot() {
		World.Load();
		GameObject go = World.Piece( "maps" );
		// The manager starts inactive so that its data can be set before activation builds the
		// maps under a German culture, whose decimal separator is a comma; 1.5 must still read as
		// 1.5, and dividing by size 10 gives (0.15, 0.2), while the unknown type door reads as a
		// checkpoint.
		go.SetActive( false );
		go.AddComponent<MapMgr>().mapData = new TextAsset( "<Maps><Map Name='M' ImagePath='none' SizeX='10' SizeY='10'><Marker Type='door' Name='d' PosX='1.5' PosY='2' /></Map></Maps>" );
		CultureInfo culture = CultureInfo.CurrentCulture;
		CultureInfo.CurrentCulture = new CultureInfo( "de-DE" );
		try {
			go.SetActive( true );
		} finally {
			CultureInfo.CurrentCulture = culture;
		}
		Assert.Equal( new Vector2( 0.15f, 0.2f ), MapMgr.Instance.GetMap( "M" ).GetMarkerPos( 0 ) );
		Assert.Equal( MarkerType.kCheckpoint, MapMgr.Instance.GetMap( "M" ).GetMarker( 0 ).GetMarkerType() );
		// An ImagePath of none loads no sprite.
		Assert.Null( MapMgr.Instance.GetMap( "M" ).GetMapImage() );
	}

	[Fact]
	public void SaveMapWritesTexturePng() {
		World.Load();
		MapScreenshot shot = World.Piece( "screenshot" ).AddComponent<MapScreenshot>();
		shot.texture = new RenderTexture( 8, 4, 0 );
		shot.renderCamera = Camera.main;
		shot.SaveTexture();
		byte[] png = File.ReadAllBytes( Application.persistentDataPath + "/NewMap.png" );
		// A PNG begins with its signature, and bytes 16 to 23 hold the IHDR width and height as
		// big-endian integers, here 8 and 4; the active render texture must be cleared afterwards.
		Assert.Equal( new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, png[ 0..4 ] );
		Assert.Equal( new byte[] { 0, 0, 0, 8, 0, 0, 0, 4 }, png[ 16..24 ] );
		Assert.Null( RenderTexture.active );
	}

	[Fact]
	public void TilePlacerPreviewsThenPlacesTile() {
		World.Load();
		GameObject go = World.Piece( "placer" );
		MeshFilter preview = go.AddComponent<MeshFilter>();
		TilePlacer placer = go.AddComponent<TilePlacer>();
		placer.generator = go.AddComponent<SquareMeshGenerator>();
		placer.currentMaterial = new Material();
		World.Frames( 1 );
		// The preview follows the mouse cell, a click starts a rectangle that the next move
		// stretches, and a second click gives the preview mesh and material to a new object named
		// Tile; the preview then builds a fresh mesh, and the placed mesh keeps its vertices.
		placer.UpdateMouseGridLoc( new Vector2( 2, 3 ) );
		Assert.Equal( new Vector3( 1.5f, 2.5f ), preview.mesh.vertices[ 0 ] );
		placer.MouseClicked();
		placer.UpdateMouseGridLoc( new Vector2( 5, 4 ) );
		Assert.Equal( new Vector3( 0.5f, 2.5f ), preview.mesh.vertices[ 0 ] );
		Assert.Equal( new Vector3( 3.5f, 3.5f ), preview.mesh.vertices[ 2 ] );
		Mesh placed = preview.mesh;
		placer.MouseClicked();
		GameObject tile = Host.objects.Find( o => o.name == "Tile" );
		Assert.Same( placed, tile.GetComponent<MeshFilter>().mesh );
		Assert.Same( placer.currentMaterial, tile.GetComponent<Renderer>().material );
		placer.UpdateMouseGridLoc( new Vector2( 7, 7 ) );
		Assert.Equal( new Vector3( 6.5f, 6.5f ), preview.mesh.vertices[ 0 ] );
		Assert.Equal( new Vector3( 0.5f, 2.5f ), placed.vertices[ 0 ] );
	}

	[Fact]
	public void DrawGridLinesCoverSceneView() {
		World.Load();
		DrawGrid grid = World.Piece( "grid" ).AddComponent<DrawGrid>();
		grid.gridSize = 1;
		grid.color = Color.blue;
		Camera view = World.Piece( "scene view" ).AddComponent<Camera>();
		view.orthographicSize = 2;
		view.aspect = 2;
		Host.DrawGizmos( view );
		// An orthographic size of 2 and an aspect of 2 show 4 units to each side of the origin and
		// 2 above and below; the lines sit on half cells at z 1, so 9 vertical lines run from x
		// −4.5 to 3.5, followed by 5 horizontal lines from y −2.5 to 1.5, 14 in all and all blue.
		Assert.Equal( 14, Gizmos.lines.Count );
		Assert.All( Gizmos.lines, l => Assert.Equal( Color.blue, l.color ) );
		Assert.Equal( ( new Vector3( -4.5f, 2, 1 ), new Vector3( -4.5f, -2, 1 ) ), ( Gizmos.lines[ 0 ].from, Gizmos.lines[ 0 ].to ) );
		Assert.Equal( 3.5f, Gizmos.lines[ 8 ].from.x );
		Assert.Equal( ( new Vector3( 4, -2.5f, 1 ), new Vector3( -4, -2.5f, 1 ) ), ( Gizmos.lines[ 9 ].from, Gizmos.lines[ 9 ].to ) );
		Assert.Equal( 1.5f, Gizmos.lines[ 13 ].from.y );
	}
}
