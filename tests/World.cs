/*
 * Load points the save at a new temporary folder unless keepSave is set, resets timeScale,
 * registers and loads the main scene, and runs one frame. Press holds a key down for one frame and
 * releases it in the next. Tests run one at a time because they share this static state.
 */
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior( DisableTestParallelization = true )]

// the example's main scene on a save of its own, stepped as the host steps it
static class World {
	public static void Load( bool keepSave = false ) {
		if( !keepSave ) Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
		Time.timeScale = 1;
		MainScene.Register();
		SceneManager.LoadScene( "main" );
		Frames( 1 );
	}

	public static void Frames( int count ) {
		for( int i = 0; i < count; i++ ) Host.Frame();
	}

	public static void Press( KeyCode key ) {
		Host.SetKey( key, true );
		Host.Frame();
		Host.SetKey( key, false );
		Host.Frame();
	}

	// a piece placed in the running scene
	public static GameObject Piece( string name, float x = 0, float y = 0 ) {
		GameObject go = new GameObject( name );
		go.transform.position = new Vector3( x, y );
		return go;
	}

	public static Collider2D Body( string name, string tag = "Untagged" ) {
		GameObject go = Piece( name );
		go.tag = tag;
		return go.AddComponent<BoxCollider2D>();
	}

	/// <summary>
	/// global:: is needed because these properties have the same names as the Ball and Brain types.
	/// </summary>
	public static Collider2D Ball { get { return global::Ball.Instance.GetComponent<Collider2D>(); } }
	public static Collider2D Brain { get { return global::Brain.Instance.GetComponent<Collider2D>(); } }
}
