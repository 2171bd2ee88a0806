using UnityEngine;

/// <summary>
/// Opens the door while something is inside and closes it when something leaves, without counting
/// how many are inside.
/// </summary>
public class DoorTrigger : MonoBehaviour {
	public Door door;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter2D( Collider2D target ) {
		door.Open();
	}

	void OnTriggerExit2D( Collider2D target ) {
		door.Close();
	}
}
