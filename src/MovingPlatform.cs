using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Oscillates between its placed position and placed position plus target, carrying rigidbodies
/// that touch it.
/// </summary>
public class MovingPlatform : SwitchTarget 
{
	public Vector2 target;
	public float period = 1;
	float timeSinceStart;
	List<Rigidbody2D> riders;
	public bool on = true;

	Vector3 initialPosition;
	Vector2 amplitude = Vector2.one;

	void Start() {
		initialPosition = transform.position;
		// Centre of motion is the midpoint, so a sine swing of half of target reaches both ends.
		initialPosition.x += target.x / 2;
		initialPosition.y += target.y / 2;
		transform.position = initialPosition;
		amplitude = target/2;
		riders = new List<Rigidbody2D>();
	}

	// Update is called once per frame
	void Update () {
		if( on ){
		//this moves back and forth towards the target

		timeSinceStart += Time.deltaTime;

			Vector3 newPos = Vector3.zero;
			newPos.z = initialPosition.z;
			// Period is used as angular speed: larger values move faster; one cycle takes
			// 2π/period seconds.
			newPos.x = initialPosition.x + amplitude.x * Mathf.Sin( timeSinceStart * period );
			newPos.y = initialPosition.y + amplitude.y * Mathf.Sin( timeSinceStart * period );
			// Riders are moved by the same delta so they stay on instead of sliding off.
			Vector3 posDiff = newPos - transform.position;
			transform.position = newPos;
			foreach( Rigidbody2D rb in riders ){
				rb.transform.position += posDiff;
			}
		}
	}

    void OnDrawGizmosSelected() {
        Gizmos.color = Color.blue;

		Collider2D col = GetComponent<Collider2D>();
		Vector2 size = col.bounds.size;
		//might be some artifacting if the object isn't scaled evenly, but seems to work fine for square colliders
		Gizmos.DrawWireCube( (Vector2)transform.position + target, Vector2.Scale(size , transform.localScale ));
    }

	/// <summary>
	/// Stores whatever is touching, from any side; bodies without a Rigidbody2D are left out.
	/// </summary>
	void OnCollisionEnter2D( Collision2D col ){
		Rigidbody2D rb = col.gameObject.GetComponent<Rigidbody2D>();
		//if the rb isn't already riding, add it
		if( rb != null && !riders.Contains( rb ) )
			riders.Add( rb );
	}

	void OnCollisionExit2D( Collision2D col ){
		Rigidbody2D rb = col.gameObject.GetComponent<Rigidbody2D>();
		//if the rb is riding, remove it
		if( riders.Contains( rb ) )
			riders.Remove( rb );
	}

    public override void SendPress()
    {
        on = true;
    }

    public override void SendRelease()
    {
        on = false;
    }
}
