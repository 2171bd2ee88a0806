using InControl;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ControlTests {
	/// <summary>
	/// A device profile whose only input is one key, mapped to Action1, so the icon test can build
	/// pads that respond to a single key press.
	/// </summary>
	class PadProfile : UnityInputDeviceProfile {
		public PadProfile( string name, KeyCode button ) {
			Name = name;
			ButtonMappings = new[] { new InputControlMapping { Target = InputControlType.Action1, Source = KeyCodeButton( button ) } };
		}
	}

	static InputControl Control( InputControlType type ) {
		return InputManager.ActiveDevice.GetControl( type );
	}

	[Fact]
	public void EveryKeyboardMappingReachesItsControl() {
		World.Load();
		Assert.Equal( "Keyboard", InputManager.ActiveDevice.Name );
		var buttons = new[] {
			( KeyCode.Space, InputControlType.Action1 ), ( KeyCode.Z, InputControlType.Action2 ), ( KeyCode.X, InputControlType.Action3 ),
			( KeyCode.V, InputControlType.Action4 ), ( KeyCode.C, InputControlType.RightBumper ), ( KeyCode.LeftShift, InputControlType.LeftBumper ),
			( KeyCode.Escape, InputControlType.Start ), ( KeyCode.O, InputControlType.Select )
		};
		// Each button is checked over three frames: WasPressed on the first frame after the key
		// goes down, IsPressed but not WasPressed on the second, and not pressed once the key is
		// up.
		foreach( var (key, type) in buttons ) {
			Host.SetKey( key, true );
			Host.Frame();
			Assert.True( Control( type ).WasPressed, key.ToString() );
			Host.Frame();
			Assert.True( Control( type ).IsPressed );
			Assert.False( Control( type ).WasPressed );
			Host.SetKey( key, false );
			Host.Frame();
			Assert.False( Control( type ).IsPressed );
		}
		var axes = new[] {
			( KeyCode.LeftArrow, InputControlType.LeftStickX, -1 ), ( KeyCode.RightArrow, InputControlType.LeftStickX, 1 ),
			( KeyCode.A, InputControlType.LeftStickX, -1 ), ( KeyCode.D, InputControlType.LeftStickX, 1 ),
			( KeyCode.DownArrow, InputControlType.LeftStickY, -1 ), ( KeyCode.UpArrow, InputControlType.LeftStickY, 1 ),
			( KeyCode.S, InputControlType.LeftStickY, -1 ), ( KeyCode.W, InputControlType.LeftStickY, 1 ),
			( KeyCode.T, InputControlType.RightStickY, -1 ), ( KeyCode.Y, InputControlType.RightStickY, 1 )
		};
		// Keys of a pair share one axis. For example, A and LeftArrow both give LeftStickX -1
		// while held, and the axis returns to 0 after release.
		foreach( var (key, type, value) in axes ) {
			Host.SetKey( key, true );
			Host.Frame();
			Assert.Equal( value, Control( type ).Value );
			Host.SetKey( key, false );
			Host.Frame();
			Assert.Equal( 0, Control( type ).Value );
		}
	}

	[Fact]
	public void ControlIconFollowsActiveDevice() {
		World.Load();
		// The icon is found as the HUD's second child, so changing the order of the HUD's children
		// breaks this test.
		GameObject icon = HUDMgr.Instance.transform.GetChild( 1 ).gameObject;
		UIControlIcon controlIcon = icon.GetComponent<UIControlIcon>();
		Image image = icon.GetComponent<Image>();
		Assert.Same( controlIcon.keyboard, image.sprite );
		// Both pads are attached before any press. The asserts expect the sprite to follow the pad
		// whose key was pressed: O reaches the Xbox-named profile and T the PlayStation one.
		InputManager.AttachDevice( new InputDevice( new PadProfile( "XBOX 360 Controller", KeyCode.O ) ) );
		InputManager.AttachDevice( new InputDevice( new PadProfile( "PlayStation 4 Controller", KeyCode.T ) ) );
		World.Press( KeyCode.O );
		Assert.Same( controlIcon.x360, image.sprite );
		World.Press( KeyCode.T );
		Assert.Same( controlIcon.ps4, image.sprite );
		InputManager.Reset();
		// A pad attached without any press leaves the PlayStation sprite in place, so attaching
		// alone does not change the icon.
		InputManager.AttachDevice( new InputDevice( new PadProfile( "Wheel", KeyCode.W ) ) );
		Assert.Same( controlIcon.ps4, image.sprite );
		InputManager.AttachDevice( new InputDevice( new KeyboardProfile() ) );
		World.Press( KeyCode.Space );
		Assert.Same( controlIcon.keyboard, image.sprite );
		// The icon is destroyed and one frame is run so the queued destroy takes effect, then the
		// devices are reset to one Xbox-named pad.
		Object.Destroy( icon );
		World.Frames( 1 );
		InputManager.Reset();
		InputManager.AttachDevice( new InputDevice( new PadProfile( "Xbox 360 Controller", KeyCode.O ) ) );
	}

	[Fact]
	public void GridBuildsCellsAndArrowsMoveFocusWrapping() {
		World.Load();
		Transform grid = MainScene.grid.transform;
		// The expected indices fit three columns by two rows with index = row * 3 + column, so
		// child 4 is "Grid Object 1, 1" at (40, -40).
		Assert.Equal( 6, grid.childCount );
		Assert.Equal( "Grid Object 1, 1", grid.GetChild( 4 ).name );
		Assert.Equal( new Vector3( 40, -40 ), grid.GetChild( 4 ).position );
		UIGridCell[] cells = new UIGridCell[ 6 ];
		for( int i = 0; i < 6; i++ ) cells[ i ] = grid.GetChild( i ).GetComponent<UIGridCell>();
		Assert.False( MainScene.grid.GetComponent<UIGrid>().hasFocus );
		// Traced from cell 0: Right gives 1 and Left gives 0. Left from 0 wraps to 2, Up from 2
		// wraps to 5, S (down) from 5 wraps to 2, and D (right) from 2 wraps to 0.
		var moves = new[] { ( KeyCode.RightArrow, 1 ), ( KeyCode.LeftArrow, 0 ), ( KeyCode.LeftArrow, 2 ), ( KeyCode.UpArrow, 5 ), ( KeyCode.S, 2 ), ( KeyCode.D, 0 ) };
		Assert.True( cells[ 0 ].hasFocus );
		foreach( var (key, focused) in moves ) {
			World.Press( key );
			for( int i = 0; i < 6; i++ ) Assert.Equal( i == focused, cells[ i ].hasFocus );
			Assert.Equal( Color.blue, cells[ focused ].GetComponent<Image>().color );
		}
		// Cell 1 was blue while focused and is expected to be white again once focus has moved
		// away.
		Assert.Equal( Color.white, cells[ 1 ].GetComponent<Image>().color );
	}
}
