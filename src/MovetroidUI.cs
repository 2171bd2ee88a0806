using InControl;
using UnityEngine;

/// <summary>
/// A piece of UI that takes input while it has focus: each press of the left stick in a direction
/// calls up, down, left or right once.
/// </summary>
abstract class MovetroidUI : MonoBehaviour {
	[SerializeField]
	private bool focused;
	private int focusFrame;

	public bool hasFocus {
		get { return focused; }
		set {
			focused = value;
			// Focus gained this frame takes no input until the next, so one press moves one step.
			focusFrame = Time.frameCount;
			if (value) {
				onFocus();
			} else {
				onLoseFocus();
			}
		}
	}

	void Update() {
		if (!focused || focusFrame == Time.frameCount) {
			return;
		}
		InputControl x = InputManager.ActiveDevice.GetControl(InputControlType.LeftStickX);
		InputControl y = InputManager.ActiveDevice.GetControl(InputControlType.LeftStickY);
		if (y.WasPressed) {
			if (y.Value > 0) {
				up();
			} else {
				down();
			}
		} else if (x.WasPressed) {
			if (x.Value > 0) {
				right();
			} else {
				left();
			}
		}
	}

	protected virtual void onFocus() { }
	protected virtual void onLoseFocus() { }
	protected virtual void up() { }
	protected virtual void down() { }
	protected virtual void left() { }
	protected virtual void right() { }
}
