using UnityEngine;

/// <summary>
/// Switches the menu's tabs. The override opens the pages tab on a given book and page once.
/// </summary>
public class MenuManager : MonoBehaviour {
	public static MenuManager Instance;
	public bool overrideOn;
	public int bookOverride;
	public int pageOverride;

	public PauseMenu pauseMenu;
	public PagesTabUI pagesTab;
	public Tab currentTab = Tab.kOptions;

	//the tabs that have a ui, in bumper order
	private Tab[] tabs = { Tab.kPages, Tab.kOptions };

	void Awake() {
		Instance = this;
	}

	public void OpenTab( Tab tab ) {
		currentTab = tab;
		//close the other tab first, so the open one keeps the selection
		if( tab == Tab.kPages ) {
			pauseMenu.OnTabActive( false );
			pagesTab.OnTabEnabled( true );
		} else {
			pagesTab.OnTabEnabled( false );
			pauseMenu.OnTabActive( true );
		}
	}

	public void ChangeTab( int direction ) {
		int index = System.Array.IndexOf( tabs, currentTab );
		OpenTab( tabs[ ( index + direction + tabs.Length ) % tabs.Length ] );
	}

	public void CloseTabs() {
		pauseMenu.OnTabActive( false );
		pagesTab.OnTabEnabled( false );
	}
}
