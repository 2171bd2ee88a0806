using UnityEngine;

/// <summary>
/// Passes the player's actions on to whatever listens for them.
/// </summary>
public class PlayerMgr : MonoBehaviour {
	public static PlayerMgr Instance;
	public event System.Action<PlayerAction> OnPlayerAction;

	void Awake() {
		Instance = this;
	}

	public void SendPlayerAction( PlayerAction action ) {
		if( OnPlayerAction != null ) {
			OnPlayerAction( action );
		}
	}
}
