using UnityEngine;

/// <summary>
/// Moves down by range, pauses, moves back up to its start height, pauses, and repeats; all timing
/// uses pause and speed in world units per second.
/// </summary>
public class Crusher : MonoBehaviour {
	//sfx that the crusher plays when it hits the ground
	public AudioSource crushSfx;
	//sfx that plays when the crusher retracts
	public AudioSource retractSfx;

	//how quickly the crusher moves
	public float speed;
	//max distance that crusher can travel
	public float range;
	//amount of time that the crusher should pause
	public float pause;

	//initial y pos of crusher
	private float startY;
	//timer to keep track of pause time
	private float pauseTimer;

	//Crusher travels down then up so this is used to keep track of direction
	public bool descending;

	// Use this for initialization
	void Start () {
		//set the starting Y
		startY = transform.position.y;
		//set the timer
		pauseTimer = 0.0f;
		//set the descending flag
		descending = true;
	}
	
	// Update is called once per frame
	void Update () {
		//check if it should be paused
		if( pauseTimer < pause ) {
			//increment the timer
			pauseTimer += Time.deltaTime;
			//skip the rest
			return;
		}


		//if the crusher is moving downward
		if( descending ) {
			// The 0.001 margin lets the bottom count as reached even if float error leaves it just
			// above the target.
			if( transform.position.y > ( startY - range + 0.001f ) ) {
				//get the position
				Vector3 pos = transform.position;

				//move down
				transform.position = new Vector3( pos.x, Mathf.MoveTowards( pos.y, startY - range, speed * Time.deltaTime ), pos.z );
			}else{
				//we've reached the bottom
				//play the sfx
				crushSfx.PlayOneShot( crushSfx.clip );

				//set descending flag
				descending = false;
				//set timer
				pauseTimer = 0.0f; 
			}
		}else{

			//if it's moving up
			if( transform.position.y < startY ) {
				//start sfx if not currently playing
				if( !retractSfx.isPlaying ) {
					// Looping retract sound is started once and stopped when the top is reached,
					// unlike the one-shot crush sound.
					retractSfx.Play();
				}

				//get the position
				Vector3 pos = transform.position;			
				//move up
				transform.position = new Vector3( pos.x, Mathf.MoveTowards( pos.y, startY, speed * Time.deltaTime ), pos.z );
			}else{
				//stop sfx if currently playing
				if( retractSfx.isPlaying ) {
					retractSfx.Stop();
				}

				//set descending flag
				descending = true;
				//set timer
				pauseTimer = 0.0f;
			}
		}

	}
}
