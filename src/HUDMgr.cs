using InControl;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The HUD: timed messages, and the menu that Start opens and closes with the game paused.
/// </summary>
public class HUDMgr : MonoBehaviour {
	public static HUDMgr Instance;
	public Text messageText;
	public GameObject menu;
	//raised when cancel is pressed while the menu is open
	public event System.Action OnCancelButton;

	private float messageTimer;
	private float messageTime;
	private float fadeTime;
	private bool menuOpen;

	void Awake() {
		Instance = this;
		messageText.enabled = false;
	}

	void Update() {
		if( messageText.enabled ) {
			messageTimer += Time.deltaTime;
			//shown for messageTime, then faded out over fadeTime
			if( messageTimer > messageTime + fadeTime ) {
				messageText.enabled = false;
			} else if( messageTimer > messageTime ) {
				Color c = messageText.color;
				c.a = 1 - ( messageTimer - messageTime ) / fadeTime;
				messageText.color = c;
			}
		}

		InputDevice device = InputManager.ActiveDevice;
		if( device.GetControl( InputControlType.Start ).WasPressed ) {
			if( menuOpen ) {
				CloseMenu();
			} else {
				OpenMenu();
			}
		} else if( menuOpen ) {
			if( device.GetControl( InputControlType.RightBumper ).WasPressed ) {
				MenuManager.Instance.ChangeTab( 1 );
			}
			if( device.GetControl( InputControlType.LeftBumper ).WasPressed ) {
				MenuManager.Instance.ChangeTab( -1 );
			}
			if( device.GetControl( InputControlType.Action2 ).WasPressed && OnCancelButton != null ) {
				OnCancelButton();
			}
		}
	}

	/// <summary>
	/// A new message replaces the one showing.
	/// </summary>
	public void ShowMessage( string message, float time, float fadeTime ) {
		messageText.text = message;
		messageText.color = Color.white;
		messageText.enabled = true;
		messageTimer = 0;
		messageTime = time;
		this.fadeTime = fadeTime;
	}

	public void OpenMenu() {
		menuOpen = true;
		Time.timeScale = 0;
		menu.SetActive( true );
		MenuManager.Instance.OpenTab( Tab.kOptions );
	}

	public void CloseMenu() {
		menuOpen = false;
		Time.timeScale = 1;
		MenuManager.Instance.CloseTabs();
		menu.SetActive( false );
	}
}
