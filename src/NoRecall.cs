/*
 * Turns the brain's recall off while it is inside this trigger and back on when it leaves; the
 * stay handler keeps it off every frame it remains inside.
 */
using UnityEngine;

public class NoRecall : MonoBehaviour 
{

	void OnTriggerEnter2D(Collider2D other) {
		if (other.tag == "Brain") {
			Brain.Instance.SetCanRecall( false );
		}
	}
	
	void OnTriggerStay2D(Collider2D other) {
		if (other.tag == "Brain") {
			Brain.Instance.SetCanRecall( false );
		}
	}

	void OnTriggerExit2D(Collider2D other) {
		if (other.tag == "Brain") {
           Brain.Instance.SetCanRecall( true );
		}
	}
}
