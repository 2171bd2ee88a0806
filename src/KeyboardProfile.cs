/*
 * Sets up an InControl device profile that maps keyboard keys onto standard controller inputs on
 * Windows and Mac. Gameplay code can then read the same controls whichever device is in use.
 */
using InControl;
using UnityEngine;


public class KeyboardProfile : UnityInputDeviceProfile 
{
	public KeyboardProfile()
	{
		Name = "Keyboard";
		Meta = "Keyboard profile for InControl";

		// The profile is offered only on the platforms named here.
		SupportedPlatforms = new[]{ "Windows", "Mac" };

		// Full sensitivity with dead zones of 0 and 1 passes key values through unchanged, so axes
		// read -1, 0 or 1.
		Sensitivity = 1.0f;
		LowerDeadZone = 0.0f;
		UpperDeadZone = 1.0f;

		// Each entry ties one key to one virtual control; the handle is its readable label.
		ButtonMappings = new[]
		{
			new InputControlMapping {
				Handle = "Jump - Keyboard",
				Target = InputControlType.Action1,
				Source = KeyCodeButton( KeyCode.Space )
			},
			new InputControlMapping {
				Handle = "Interact - Keyboard",
				Target = InputControlType.Action3,
				Source = KeyCodeButton( KeyCode.X )
			},
			new InputControlMapping {
				Handle = "OnOff Ball - Keyboard",
				Target = InputControlType.Action2,
				Source = KeyCodeButton( KeyCode.Z )
			},
			new InputControlMapping {
				Handle = "Boost - Keyboard",
				Target = InputControlType.RightBumper,
				Source = KeyCodeButton( KeyCode.C )
			},
			new InputControlMapping {
				Handle = "Magnet - Keyboard",
				Target = InputControlType.LeftBumper,
				Source = KeyCodeButton( KeyCode.LeftShift )
			},
			new InputControlMapping {
				Handle = "Throw - Keyboard",
				Target = InputControlType.Action4,
				Source = KeyCodeButton( KeyCode.V )
			},
			new InputControlMapping {
				Handle = "Start - Keyboard",
				Target = InputControlType.Start,
				Source = KeyCodeButton( KeyCode.Escape )
			},
			new InputControlMapping {
				Handle = "Select - Keyboard",
				Target = InputControlType.Select,
				Source = KeyCodeButton( KeyCode.O )
			}

		};

		// KeyCodeAxis takes the negative key first, then the positive one. Arrows and A/D both
		// drive the left stick's X, and arrows and W/S both drive its Y, so either set moves it.
		// The last pair drives the right stick's vertical axis, with T negative and Y positive.
		AnalogMappings = new[]
		{
			new InputControlMapping {
				Handle = "Horizontal (Arrows) - Keyboard",
				Target = InputControlType.LeftStickX,
				Source = KeyCodeAxis( KeyCode.LeftArrow, KeyCode.RightArrow )
			},
			new InputControlMapping {
				Handle = "Horizontal (A, D) - Keyboard",
				Target = InputControlType.LeftStickX,
				Source = KeyCodeAxis( KeyCode.A, KeyCode.D )
			},
			new InputControlMapping {
				Handle = "Vertical (Arrows) - Keyboard",
				Target = InputControlType.LeftStickY,
				Source = KeyCodeAxis( KeyCode.DownArrow, KeyCode.UpArrow )
			},
			new InputControlMapping {
				Handle = "Vertical (W, S) - Keyboard",
				Target = InputControlType.LeftStickY,
				Source = KeyCodeAxis( KeyCode.S, KeyCode.W )
			},
			new InputControlMapping {
				Handle = "Horizontal (T, Y) - Keyboard",
				Target = InputControlType.RightStickY,
				Source = KeyCodeAxis( KeyCode.T, KeyCode.Y )
			}
			

		};
	}
}
