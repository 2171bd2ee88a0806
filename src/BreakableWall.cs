using UnityEngine;

/// <summary>
/// Wall that breaks only when the ball touches it within one second of a boost action; the broken
/// state is saved under the object name.
/// </summary>
public class BreakableWall : MonoBehaviour {
	//handle to collider of this breakable wall
	private BoxCollider2D wallCollider;
	//handle to the trigger used to break the wall
	private BoxCollider2D breakTrigger;
	//if the player is boosting
	bool playerBoosting;
	//timer for boosting so that it won't break the wall if a boost is used earlier
	float playerBoostTimer;
	//if it's been broken
	private bool broken;

	// Use this for initialization
	void Start () {
		//set the broken state
		broken = SaveMgr.Instance.GetBool( name + "_broken_state", false );
		//if broken set to inactive
		if( broken ){
			this.gameObject.SetActive( false );
		}

		//get the wall collider and make sure there is one
		wallCollider = GetComponent<BoxCollider2D>();
		if( !wallCollider ) {
			Debug.Log( "Breakable walls need a box collider on them" );
			// Destroy takes effect at the end of the frame, so the lines below still run with a
			// null wallCollider.
			Destroy( this );
		}

		//create the break trigger
		breakTrigger = this.gameObject.AddComponent<BoxCollider2D>();
		breakTrigger.isTrigger = true;

		//align it with the wall
		breakTrigger.offset = wallCollider.offset;
		//set it to be the same size, although it needs to be a little wider to catch the player
		breakTrigger.size = new Vector2( wallCollider.size.x * 1.1f, wallCollider.size.y );

		//register for player actions so we can tell if the player boosted
		PlayerMgr.Instance.OnPlayerAction += onPlayerAction;
	}
	
	// Update is called once per frame
	void Update () {
		//if we're boosting
		if( playerBoosting ) {
			//update the timer
			playerBoostTimer += Time.deltaTime;
			// After one second the boost no longer counts, so an earlier boost cannot break a wall
			// touched later.
			if( playerBoostTimer > 1.0f ){
				playerBoosting = false;
			}
		}
	}

	/// <summary>
	/// Lower-case name, so Unity never calls this; breaking relies on OnTriggerStay2D alone.
	/// </summary>
	void onTriggerEnter2D( Collider2D other ){
		//check if we should break
		checkBreak(other);
	}
	
	//need OnTriggerStay2D because we also need to check when ball is boosting
	void OnTriggerStay2D( Collider2D other ){
		//check if we should break
		checkBreak(other);
	}


	void checkBreak( Collider2D other ){
		//check if the ball is hitting the wall and if its also boosting
		if( other.tag == "Ball" && playerBoosting ){
			//break it
			this.gameObject.SetActive(false);
			//unregister for player actions
			PlayerMgr.Instance.OnPlayerAction -= onPlayerAction;

			//set the broken state
			broken = true;

			//play the wall break sfx
			AudioMgr.Instance.PlaySfx(Sfx.kWallBreak);

			//save the broken state
		    SaveMgr.Instance.SetBool( name + "_broken_state", true );
		}
	}

	/// <summary>
	/// Each boost restarts the one-second window.
	/// </summary>
	void onPlayerAction ( PlayerAction action ){
		switch( action ) {
				case PlayerAction.kBoost:
					//enable the player boosting and set the timer to 0
					playerBoosting = true;
					playerBoostTimer = 0.0f;
					break;
		}
	}
}
