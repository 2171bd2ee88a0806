/*
 * Exercises the HUD message, the pause menu and its pages tab, restart and quit, and the
 * lost-pages browser by pressing keys through the world, then reading back the selected object and
 * UI texts. Selected reads the EventSystem's current selection, and Entries collects a component
 * from a grid's active children in child order, skipping any child without it.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class MenuTests {
	static GameObject Selected { get { return EventSystem.current.currentSelectedGameObject; } }

	static List<T> Entries<T>( Transform grid ) {
		List<T> list = new List<T>();
		for( int i = 0; i < grid.childCount; i++ ) {
			T entry = grid.GetChild( i ).GetComponent<T>();
			if( entry != null && grid.GetChild( i ).gameObject.activeSelf ) list.Add( entry );
		}
		return list;
	}

	[Fact]
	public void MessageShowsFadesHidesAndIsReplaced() {
		World.Load();
		Text text = HUDMgr.Instance.messageText;
		// The second message replaces the first and restarts the timing: shown for 1 s and faded
		// over 0.5 s, it is still opaque after 59 frames, about half faded 15 frames later, and
		// hidden after 17 more.
		HUDMgr.Instance.ShowMessage( "first", 1, 0.5f );
		World.Frames( 30 );
		HUDMgr.Instance.ShowMessage( "second", 1, 0.5f );
		World.Frames( 59 );
		Assert.Equal( "second", text.text );
		Assert.Equal( 1, text.color.a );
		World.Frames( 15 );
		Assert.Equal( 0.5f, text.color.a, 1 );
		World.Frames( 17 );
		Assert.False( text.enabled );
	}

	[Fact]
	public void PauseMenuOpensSwitchesTabsAndResumes() {
		World.Load();
		PauseMenu pause = MenuManager.Instance.pauseMenu;
		// Escape pauses time and selects the default button, coloured blue; C moves to the pages
		// tab, LeftShift moves back, and Escape resumes.
		World.Press( KeyCode.Escape );
		Assert.Equal( 0, Time.timeScale );
		Assert.True( pause.pauseTab.activeInHierarchy );
		Assert.Same( pause.defaultButton.gameObject, Selected );
		Assert.Equal( Color.blue, Selected.GetComponent<Image>().color );
		World.Press( KeyCode.C );
		Assert.False( pause.pauseTab.activeSelf );
		Assert.True( MenuManager.Instance.pagesTab.pagesTab.activeInHierarchy );
		World.Press( KeyCode.LeftShift );
		Assert.True( pause.pauseTab.activeSelf );
		Assert.False( MenuManager.Instance.pagesTab.pagesTab.activeSelf );
		World.Press( KeyCode.Escape );
		Assert.Equal( 1, Time.timeScale );
		Assert.False( HUDMgr.Instance.menu.activeSelf );
		// Space on the default selection also resumes play and hides the menu.
		World.Press( KeyCode.Escape );
		World.Press( KeyCode.Space );
		Assert.Equal( 1, Time.timeScale );
		Assert.False( HUDMgr.Instance.menu.activeSelf );
	}

	[Fact]
	public void RestartClearsSaveAndRebuildsSceneAndQuitQuits() {
		World.Load();
		World.Press( KeyCode.C );
		MainScene.wall.SendMessage( "OnTriggerStay2D", World.Ball );
		World.Press( KeyCode.Escape );
		// Restart clears the save, so the broken wall stands again and time runs; Quit raises
		// Application.quitting.
		EventSystem.current.SetSelectedGameObject( MainScene.restart );
		World.Press( KeyCode.Space );
		Assert.True( MainScene.wall.activeSelf );
		Assert.Equal( 1, Time.timeScale );
		Assert.False( SaveMgr.Instance.GetBool( "wall_1_broken_state", false ) );
		bool quit = false;
		Application.quitting += () => quit = true;
		World.Press( KeyCode.Escape );
		EventSystem.current.SetSelectedGameObject( MainScene.quit );
		World.Press( KeyCode.Space );
		Assert.True( quit );
	}

	[Fact]
	public void PagesTabBrowsesBooksAndOpensCollectedPage() {
		World.Load();
		SaveMgr.Instance.SetBool( "page_journal_2_collected", true );
		PagesTabUI tab = MenuManager.Instance.pagesTab;
		World.Press( KeyCode.Escape );
		World.Press( KeyCode.C );
		List<BookEntryUI> books = Entries<BookEntryUI>( tab.bookGridUI.booksGrid.transform );
		// The two books hold 3 and 2 pages; with only the journal's second page collected, Space
		// selects that page and shows its text and the number 2.
		Assert.Equal( new[] { 3, 2 }, books.ConvertAll( b => b.GetBook().GetPages().Count ) );
		Assert.Same( books[ 0 ].gameObject, Selected );
		List<PagesEntryUI> pages = Entries<PagesEntryUI>( tab.pagesGridUI.pagesGrid.transform );
		Assert.Equal( 3, pages.Count );
		World.Press( KeyCode.Space );
		Assert.Same( pages[ 1 ].gameObject, Selected );
		Assert.StartsWith( "The walls here crack", tab.pagesGridUI.pageContents.text );
		Assert.Equal( "2", tab.bookGridUI.pageNumber.text );
		// Z returns to the books and clears the page text; nothing is collected in the second
		// book, so opening it shows ??? and leaves nothing selected.
		World.Press( KeyCode.Z );
		Assert.Same( books[ 0 ].gameObject, Selected );
		Assert.Equal( "", tab.pagesGridUI.pageContents.text );
		EventSystem.current.SetSelectedGameObject( books[ 1 ].gameObject );
		Assert.Equal( 2, Entries<PagesEntryUI>( tab.pagesGridUI.pagesGrid.transform ).Count );
		World.Press( KeyCode.Space );
		Assert.Equal( "???", tab.pagesGridUI.pageContents.text );
		Assert.Null( Selected );
	}

	[Fact]
	public void PagesTabOverrideOpensBookAndPageOnce() {
		World.Load();
		SaveMgr.Instance.SetBool( "page_letters_2_collected", true );
		// The override opens book 1 at page 1 directly and then clears itself, so two more presses
		// of C land on the first book instead.
		MenuManager.Instance.overrideOn = true;
		MenuManager.Instance.bookOverride = 1;
		MenuManager.Instance.pageOverride = 1;
		World.Press( KeyCode.Escape );
		World.Press( KeyCode.C );
		PagesUI pagesGrid = MenuManager.Instance.pagesTab.pagesGridUI;
		Assert.Same( Entries<PagesEntryUI>( pagesGrid.pagesGrid.transform )[ 1 ].gameObject, Selected );
		Assert.StartsWith( "Ask the ones", pagesGrid.pageContents.text );
		Assert.False( MenuManager.Instance.overrideOn );
		World.Press( KeyCode.C );
		World.Press( KeyCode.C );
		Assert.Equal( "Field Journal", Selected.GetComponent<BookEntryUI>().GetBook().name );
	}

	[Fact]
	public void LostPagesBrowserShowsBooksPagesAndReturns() {
		World.Load();
		SaveMgr.Instance.SetBool( "page_journal_1_collected", true );
		// Activating the browser shows the count of collected pages in the first book; Space opens
		// its pages, an uncollected tile reads ???, and Z returns to the book and empties the page
		// list.
		MainScene.lostPages.SetActive( true );
		LostPagesUI browser = LostPagesUI.Instance;
		Assert.Equal( "Field Journal: 1 of 3 pages", browser.bookInfo.text );
		World.Press( KeyCode.Space );
		List<UIPage> tiles = Entries<UIPage>( browser.pageList );
		Assert.Equal( 3, tiles.Count );
		Assert.StartsWith( "Day one", browser.pageInfo.text );
		EventSystem.current.SetSelectedGameObject( tiles[ 1 ].gameObject );
		Assert.Equal( "???", browser.pageInfo.text );
		World.Press( KeyCode.Z );
		Assert.Equal( "Field Journal", Selected.GetComponent<UIBook>().book.name );
		Assert.Equal( 0, browser.pageList.childCount );
	}
}
