using UnityEngine;

/// <summary>
/// Something a switch turns on and off.
/// </summary>
public abstract class SwitchTarget : MonoBehaviour {
	public abstract void SendPress();
	public abstract void SendRelease();
}
