/*
 * Drives a door through its Animator: Open and Close set the AnimState integer to 1 or 2. The
 * other private methods only record the door's state or switch its box collider on or off.
 */
using UnityEngine;

public class Door : MonoBehaviour {
	private const string ANIM_STATE = "AnimState";
	private const int OPEN_ANIM = 1;
	private const int CLOSE_ANIM = 2;

	private enum DoorState {
		CLOSED,
		OPENING,
		OPEN,
		CLOSING
	}

	private Animator animator;
	private Collider2D doorCollider;
	/// <summary>
	/// Starts as CLOSED, the enum's first value, and changes only through the OnDoor methods.
	/// </summary>
	private DoorState state;

	public void Open() {
		animator.SetInteger( ANIM_STATE, OPEN_ANIM );
	}

	public void Close() {
		animator.SetInteger( ANIM_STATE, CLOSE_ANIM );
	}

	// Use this for initialization
	void Start() {
		animator = GetComponent<Animator>();
		doorCollider = GetComponent<BoxCollider2D>();
	}

	void OnDoorOpening() {
		state = DoorState.OPENING;
	}

	void OnDoorOpened() {
		state = DoorState.OPEN;
	}

	void OnDoorClosing() {
		state = DoorState.CLOSING;
	}

	void OnDoorClosed() {
		state = DoorState.CLOSED;
	}

	void EnableDoorCollider() {
		doorCollider.enabled = true;
	}

	void DisableDoorCollider() {
		doorCollider.enabled = false;
	}

	// Update is called once per frame
	void Update() {
	
	}
}
