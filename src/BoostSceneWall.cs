using UnityEngine;

/// <summary>
/// Wall that breaks when an object named "boulder" enters or stays in its trigger; the broken state
/// is saved per object name, so wall names must be unique.
/// </summary>
public class BoostSceneWall : MonoBehaviour {
	//handle to collider of this breakable wall
	private BoxCollider2D wallCollider;
	//handle to the trigger used to break the wall
	private BoxCollider2D breakTrigger;
	//if it's been broken
	private bool broken;

	// Use this for initialization
	void Start () {
		//set the broken state
		broken = SaveMgr.Instance.GetBool( name + "_broken_state", false );
		//if broken set to inactive
		if( broken ){
			// Deactivating here stops this wall from colliding, but the rest of Start still runs
			// on this frame.
			this.gameObject.SetActive( false );
		}
		
		//get the wall collider and make sure there is one
		wallCollider = GetComponent<BoxCollider2D>();
		if( !wallCollider ) {
			Debug.Log( "Breakable walls need a box collider on them" );
			Destroy( this );
		}
		
		//create the break trigger
		breakTrigger = this.gameObject.AddComponent<BoxCollider2D>();
		// The wall's own collider stays solid; this second collider only detects contact.
		breakTrigger.isTrigger = true;
		
		//align it with the wall
		breakTrigger.offset = wallCollider.offset;
		//set it to be the same size, although it needs to be a little wider to catch the player
		breakTrigger.size = new Vector2( wallCollider.size.x * 1.1f, wallCollider.size.y );
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter2D( Collider2D other ){
		//check if the boulder hit us
		checkBreak(other);
	}

	//need OnTriggerStay2D because we also need to check when ball is boosting
	void OnTriggerStay2D( Collider2D other ){
		//check if the boulder hit us
		checkBreak(other);
	}


	/// <summary>
	/// Matches by object name rather than tag, so renaming the boulder stops walls from breaking.
	/// </summary>
	void checkBreak( Collider2D other ){
		//check if the boulder is hitting the wall
		if( other.gameObject.name == "boulder" ){
			//break it
			this.gameObject.SetActive(false);
			
			//set the broken state
			broken = true;

			//play the wall break sfx
			AudioMgr.Instance.PlaySfx(Sfx.kWallBreak);

			//save the broken state
			SaveMgr.Instance.SetBool( name + "_broken_state", true );
		}
	}
}
