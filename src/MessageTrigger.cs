/*
 * Shows a HUD message when the brain, or the ball while it is not independent, enters the trigger.
 * With once set, the message shows a single time, and a saved flag stops it from showing again in
 * later sessions.
 */
using UnityEngine;

public class MessageTrigger : MonoBehaviour {

	public string message;
	public int time;
	public bool once;

	private bool triggered;

	// Use this for initialization
	void Start () {
		if( once && SaveMgr.Instance.GetBool( "message_triggered_" + gameObject.name, false ) )
			{
				Debug.Log("already done!");
				triggered = true;
			}

	}

	void OnTriggerEnter2D(Collider2D col) {
		if( !once ||( once && !triggered) ){
			if(col.tag == "Brain" || (col.tag == "Ball" && !Ball.Instance.IsIndependent())) {
				Debug.Log("Showing message!");
				// The third argument is half of time with integer division, so a time of 5 passes
				// 2.
				HUDMgr.Instance.ShowMessage( message, time, time/2 );
				if( once )
				{
					triggered = true;
					SaveMgr.Instance.SetBool( "message_triggered_" + gameObject.name, true );
				}
			}
		}
	}
}
