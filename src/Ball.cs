using InControl;
using UnityEngine;

/// <summary>
/// The ball. It is independent while the brain is off it; the boost control raises kBoost.
/// </summary>
public class Ball : MonoBehaviour {
	public static Ball Instance;
	public bool independent;

	void Awake() {
		Instance = this;
	}

	void Update() {
		if( InputManager.ActiveDevice.GetControl( InputControlType.RightBumper ).WasPressed ) {
			PlayerMgr.Instance.SendPlayerAction( PlayerAction.kBoost );
		}
	}

	public bool IsIndependent() {
		return independent;
	}
}
