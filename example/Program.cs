/*
 * Runs the game headless as a script: Main points the save folder beside the program, registers
 * and loads the main scene, then steps frames through Host. It presses keys with Press, fakes
 * physics contacts with SendMessage and prints each result through Say. Press holds a key for one
 * frame and releases it for one, so each press is seen as a fresh press exactly once. The
 * Application.quitting handler sets quit, which stops Frames early and makes Main return 0;
 * otherwise Main returns 1.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

/// <summary>
/// The start: loads the main scene and steps frames with scripted keys and contacts, as the
/// engine's player would; the scripts' logs go to the console.
/// </summary>
public static class Program {
	static bool quit;

	public static int Main() {
		// SaveMgr builds its file path from this in Awake, so it must be set before the scene
		// loads.
		Application.persistentDataPath = Path.Combine( AppContext.BaseDirectory, "save" );
		Application.quitting += () => quit = true;
		MainScene.Register();
		SceneManager.LoadScene( "main" );
		Frames( 5 );
		Say( "final number " + FinalNumber.Instance.getFullNumber() + ", digit of the burrower " + FinalNumber.Instance.getDigit( NPCType.kBurrower ) );

		Say( "the ball rolls into the message trigger" );
		Collider2D ball = Ball.Instance.GetComponent<Collider2D>();
		// Stands in for physics: SendMessage calls OnTriggerEnter2D, with the ball's collider, on
		// each component of the message object.
		MainScene.message.SendMessage( "OnTriggerEnter2D", ball );
		Frames( 1 );
		Say( "hud shows: " + HUDMgr.Instance.messageText.text );

		Say( "C boosts the ball into the wall" );
		Press( KeyCode.C );
		MainScene.wall.SendMessage( "OnTriggerStay2D", ball );
		Frames( 1 );
		Say( "wall standing: " + MainScene.wall.activeSelf );
		Frames( 240 );
		Say( "message still shown after 4 s: " + HUDMgr.Instance.messageText.enabled );

		Press( KeyCode.Escape );
		Say( "Escape: time scale " + Time.timeScale + ", selected " + Selected() );
		Press( KeyCode.C );
		Say( "C: pages tab, selected " + Selected() );
		Press( KeyCode.Space );
		Say( "Space: the book opens, page shows \"" + MenuManager.Instance.pagesTab.pagesGridUI.pageContents.text + "\"" );
		Press( KeyCode.Z );
		Press( KeyCode.LeftShift );
		Say( "Z, Shift: back to the pause tab, selected " + Selected() );
		Press( KeyCode.Space );
		Say( "Space on Resume: time scale " + Time.timeScale );
		Press( KeyCode.RightArrow );
		Say( "Right: the grid's focus moves to " + Focused() );

		//the lost pages browser is opened apart from the menu
		MainScene.lostPages.SetActive( true );
		Say( "lost pages: " + LostPagesUI.Instance.bookInfo.text );
		Press( KeyCode.Space );
		Say( "Space: the first page reads \"" + LostPagesUI.Instance.pageInfo.text + "\"" );
		MainScene.lostPages.SetActive( false );

		//the pointer moves the selection, as a mouse would
		Press( KeyCode.Escape );
		// Setting the selection directly takes the place of a mouse click on the button.
		EventSystem.current.SetSelectedGameObject( MainScene.restart );
		Press( KeyCode.Space );
		Say( "after the restart the wall stands: " + MainScene.wall.activeSelf );
		Press( KeyCode.Escape );
		EventSystem.current.SetSelectedGameObject( MainScene.quit );
		Press( KeyCode.Space );
		return quit ? 0 : 1;
	}

	static void Frames( int count ) {
		// Stops as soon as quit is set, so no frame runs after the game quits.
		for( int i = 0; i < count && !quit; i++ ) Host.Frame();
	}

	static void Press( KeyCode key ) {
		Host.SetKey( key, true );
		Frames( 1 );
		Host.SetKey( key, false );
		Frames( 1 );
	}

	static string Selected() {
		GameObject selected = EventSystem.current.currentSelectedGameObject;
		// A Unity object tests false when it is null or destroyed, which gives "nothing".
		return selected ? selected.name : "nothing";
	}

	static string Focused() {
		Transform grid = MainScene.grid.transform;
		for( int i = 0; i < grid.childCount; i++ ) {
			if( grid.GetChild( i ).GetComponent<UIGridCell>().hasFocus ) return grid.GetChild( i ).name;
		}
		return "nothing";
	}

	static void Say( string line ) {
		Console.WriteLine( "> " + line );
	}
}
