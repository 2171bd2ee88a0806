/*
 * Builds the "main" scene from code when the host loads it: Register hands Build to Host under
 * that name, and Build creates every object through Make. Make leaves each root inactive and lists
 * it in roots, while children go straight under their parent. The managers, camera, players, level
 * pieces, prefab templates and HUD are wired field by field before the closing loop activates all
 * roots except the prefab holder. That way, scripts that read their fields on waking, such as
 * PageManager's pageData or HUDMgr's messageText, find them already set. The public static fields
 * hand chosen objects to Program, which drives them.
 */
using System.Collections.Generic;
using InControl;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// The host's part: builds the "main" scene in code, as the game's scene holds it. Objects are
/// built inactive and woken at the end, as a loaded scene is.
/// </summary>
public static class MainScene {
	/// <summary>
	/// Set by Build and read by Program: it sends messages to wall and message, selects restart and
	/// quit, switches lostPages on and off, and scans grid's children.
	/// </summary>
	public static GameObject wall, message, restart, quit, lostPages, grid;
	/// <summary>
	/// Make fills this with each parentless object, and each Build starts a new list, so the
	/// closing loop wakes only this build's roots.
	/// </summary>
	private static List<GameObject> roots;

	/// <summary>
	/// Must run before SceneManager.LoadScene("main"), as Program does; otherwise the host has no
	/// builder for that name.
	/// </summary>
	public static void Register() {
		Host.RegisterScene( "main", Build );
	}

	static void Build() {
		roots = new List<GameObject>();

		//managers: the input manager first, so the devices are read before the scripts
		GameObject managers = Make( "Managers" );
		managers.AddComponent<SaveMgr>();
		managers.AddComponent<InControlManager>();
		// The keyboard device is the first one attached, so the stub InputManager makes it the
		// active device at once.
		InputManager.AttachDevice( new InputDevice( new KeyboardProfile() ) );
		AudioMgr audio = managers.AddComponent<AudioMgr>();
		audio.source = managers.AddComponent<AudioSource>();
		// AudioMgr.PlaySfx indexes this array by (int)sfx, so the order of the clips has to follow
		// the values of Sfx.
		audio.sfxClips = new[] { Asset<AudioClip>( "wall_break" ), Asset<AudioClip>( "page_collected" ), Asset<AudioClip>( "powerup_collected" ) };
		managers.AddComponent<PlayerMgr>();
		managers.AddComponent<MapMgr>().mapData = Resources.Load<TextAsset>( "maps" );
		// PageManager parses pageData in its Awake, so the asset must be assigned here, while the
		// managers are still inactive.
		managers.AddComponent<PageManager>().pageData = Resources.Load<TextAsset>( "pages" );
		FinalNumber number = managers.AddComponent<FinalNumber>();
		number.burrowerNumberInOrder = 4;
		number.seedlingNumberInOrder = 3;
		number.birdNumberInOrder = 2;
		number.yetiNumberInOrder = 1;
		number.slugNumberInOrder = 0;
		GameObject events = Make( "EventSystem" );
		// With InControlInputModule beside it, Action1 submits to the current selection and
		// Action2 cancels on it.
		events.AddComponent<EventSystem>();
		events.AddComponent<InControlInputModule>();

		GameObject cam = Make( "Main Camera" );
		// The tag lets Camera.main find this camera.
		cam.tag = "MainCamera";
		cam.transform.position = new Vector3( 0, 0, -10 );
		cam.AddComponent<Camera>();

		//the players and the level
		Player( "Brain", new Vector3( -2, 0 ) ).AddComponent<Brain>();
		Player( "Ball", new Vector3( -1, 0 ) ).AddComponent<Ball>();
		wall = Make( "wall_1" );
		wall.transform.position = new Vector3( 4, 0 );
		// A solid 1 by 4 box at x = 4; Program triggers the break by sending OnTriggerStay2D to
		// this object itself.
		wall.AddComponent<BoxCollider2D>().size = new Vector2( 1, 4 );
		wall.AddComponent<BreakableWall>();
		message = Make( "message_boost" );
		// As a trigger, the box reports overlaps without blocking; Program sends OnTriggerEnter2D
		// to it directly and reads the text back from HUDMgr.
		message.AddComponent<BoxCollider2D>().isTrigger = true;
		MessageTrigger trigger = message.AddComponent<MessageTrigger>();
		trigger.message = "Press C to boost through cracked walls";
		trigger.time = 2;
		trigger.once = true;

		//prefabs wait under an inactive holder
		Transform prefabs = Make( "Prefabs" ).transform;
		// Templates sit under the holder, which stays inactive, so they never wake on their own;
		// the UI scripts that are given them as prefab fields clone them with Instantiate.
		GameObject pageEntry = Make( "PageEntry", prefabs );
		Toggle pageToggle = pageEntry.AddComponent<Toggle>();
		pageToggle.graphic = Make( "Check", pageEntry.transform ).AddComponent<Image>();
		PagesEntryUI pageEntryUI = pageEntry.AddComponent<PagesEntryUI>();
		pageEntryUI.collectedImage = Make( "Collected", pageEntry.transform ).AddComponent<Image>();
		// Selecting a page entry calls PagesEntryUI.OnHighlighted through this EventTrigger's
		// Select entry.
		EventTrigger.Entry highlight = new EventTrigger.Entry { eventID = EventTriggerType.Select };
		highlight.callback.AddListener( pageEntryUI.OnHighlighted );
		pageEntry.AddComponent<EventTrigger>().triggers.Add( highlight );
		GameObject bookEntry = Make( "BookEntry", prefabs );
		bookEntry.AddComponent<Toggle>();
		bookEntry.AddComponent<BookEntryUI>().title = Make( "Title", bookEntry.transform ).AddComponent<Text>();
		GameObject bookTile = Make( "BookTile", prefabs );
		bookTile.AddComponent<Image>();
		UIBook uiBook = bookTile.AddComponent<UIBook>();
		uiBook.selected = Asset<Sprite>( "book_selected" );
		uiBook.deselected = Asset<Sprite>( "book" );
		GameObject pageTile = Make( "PageTile", prefabs );
		pageTile.AddComponent<Image>();
		UIPage uiPage = pageTile.AddComponent<UIPage>();
		uiPage.selected = Asset<Sprite>( "page_selected" );
		uiPage.deselected = Asset<Sprite>( "page" );
		GameObject cell = Make( "Cell", prefabs );
		cell.AddComponent<Image>();
		cell.AddComponent<UIGridCell>().selectedColor = Color.blue;
		prefabs.gameObject.SetActive( false );

		//the hud with the menu and its tabs
		GameObject hud = Make( "HUD" );
		HUDMgr hudMgr = hud.AddComponent<HUDMgr>();
		PauseMenu pause = hud.AddComponent<PauseMenu>();
		PagesTabUI pagesTab = hud.AddComponent<PagesTabUI>();
		// MenuManager switches between these two tab scripts, so both must be assigned before
		// anything opens the menu.
		MenuManager menuMgr = hud.AddComponent<MenuManager>();
		menuMgr.pauseMenu = pause;
		menuMgr.pagesTab = pagesTab;
		hudMgr.messageText = Make( "Message", hud.transform ).AddComponent<Text>();
		GameObject icon = Make( "ControlIcon", hud.transform );
		icon.AddComponent<Image>();
		UIControlIcon controlIcon = icon.AddComponent<UIControlIcon>();
		controlIcon.keyboard = Asset<Sprite>( "keyboard" );
		controlIcon.x360 = Asset<Sprite>( "x360" );
		controlIcon.ps4 = Asset<Sprite>( "ps4" );
		// Switched off further down; HUDMgr.OpenMenu turns it on when Start is pressed and
		// CloseMenu turns it off again.
		hudMgr.menu = Make( "Menu", hud.transform );

		pause.pauseTab = Make( "PauseTab", hudMgr.menu.transform );
		ResumeButton resume = Button<ResumeButton>( "Resume", pause.pauseTab );
		resume.selectedColor = Color.blue;
		pause.defaultButton = resume;
		RestartButton restartButton = Button<RestartButton>( "Restart", pause.pauseTab );
		restartButton.selectedColor = Color.blue;
		// The button's object is kept so that Program can select it directly, as a pointer would.
		restart = restartButton.gameObject;
		QuitButton quitButton = Button<QuitButton>( "Quit", pause.pauseTab );
		quitButton.selectedColor = Color.blue;
		quit = quitButton.gameObject;

		pagesTab.pagesTab = Make( "PagesTab", hudMgr.menu.transform );
		pagesTab.selectedBook = Make( "SelectedBook", pagesTab.pagesTab.transform ).AddComponent<Image>();
		GameObject books = Make( "Books", pagesTab.pagesTab.transform );
		// BookUI.LoadBooks fetches the ToggleGroup from booksGrid's own object, so the group, the
		// grid and BookUI must share this object.
		books.AddComponent<ToggleGroup>();
		pagesTab.bookGridUI = books.AddComponent<BookUI>();
		pagesTab.bookGridUI.booksGrid = books.AddComponent<GridLayoutGroup>();
		pagesTab.bookGridUI.pageNumber = Make( "PageNumber", books.transform ).AddComponent<Text>();
		pagesTab.bookGridUI.pagesTab = pagesTab;
		// BookUI clones this template once per book on its first LoadBooks; later loads only
		// rebind the clones.
		pagesTab.bookGridUI.bookPrefab = bookEntry.GetComponent<BookEntryUI>();
		GameObject pages = Make( "Pages", pagesTab.pagesTab.transform );
		pages.AddComponent<ToggleGroup>();
		pagesTab.pagesGridUI = pages.AddComponent<PagesUI>();
		pagesTab.pagesGridUI.pagesGrid = pages.AddComponent<GridLayoutGroup>();
		pagesTab.pagesGridUI.pageContents = Make( "Contents", pages.transform ).AddComponent<Text>();
		pagesTab.pagesGridUI.pagesTab = pagesTab;
		pagesTab.pagesGridUI.pagePrefab = pageEntryUI;
		hudMgr.menu.SetActive( false );

		//the lost pages browser, opened apart from the menu
		lostPages = Make( "LostPages", hud.transform );
		LostPagesUI browser = lostPages.AddComponent<LostPagesUI>();
		browser.bookList = Make( "BookList", lostPages.transform ).transform;
		browser.pageList = Make( "PageList", lostPages.transform ).transform;
		browser.bookInfo = Make( "BookInfo", lostPages.transform ).AddComponent<Text>();
		browser.pageInfo = Make( "PageInfo", lostPages.transform ).AddComponent<Text>();
		browser.bookPrefab = uiBook;
		browser.pagePrefab = uiPage;
		// LostPagesUI.OnEnable lists the books at once, which needs PageManager.Instance; as a
		// child that was switched off, the closing loop leaves it off until Program turns it on.
		lostPages.SetActive( false );

		grid = Make( "Grid", hud.transform );
		UIGrid uiGrid = grid.AddComponent<UIGrid>();
		uiGrid.width = 3;
		uiGrid.height = 2;
		uiGrid.xSpacing = 40;
		uiGrid.ySpacing = 40;
		uiGrid.initItem = cell;
		// Program presses Right and then reads which cell has focus.
		uiGrid.hasFocus = true;

		foreach( GameObject root in roots ) {
			// Roots wake in creation order, Managers first; the prefab holder stays off so its
			// templates never run.
			if( root != prefabs.gameObject ) root.SetActive( true );
		}
	}

	//a root is built inactive; a child under its parent
	static GameObject Make( string name, Transform parent = null ) {
		GameObject go = new GameObject( name );
		// A root is listed so Build can wake it last; a child needs no entry, because waking its
		// root wakes it unless it was switched off itself.
		if( parent == null ) {
			go.SetActive( false );
			roots.Add( go );
		} else {
			go.transform.SetParent( parent );
		}
		return go;
	}

	static GameObject Player( string tag, Vector3 position ) {
		GameObject go = Make( tag );
		// Name and tag are both the argument, and the caller adds Brain or Ball to the returned
		// object.
		go.tag = tag;
		go.transform.position = position;
		go.AddComponent<BoxCollider2D>();
		go.AddComponent<Rigidbody2D>();
		return go;
	}

	static T Button<T>( string name, GameObject parent ) where T : Selectable, new() {
		// Each button goes under its tab so it wakes and sleeps with it; the Selectable of type T
		// is returned so the caller can set its colour.
		GameObject go = Make( name, parent.transform );
		go.AddComponent<Image>();
		return go.AddComponent<T>();
	}

	//missing art and sound are blank placeholders
	static T Asset<T>( string name ) where T : Object, new() {
		return new T { name = name };
	}
}
