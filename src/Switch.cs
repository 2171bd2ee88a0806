using UnityEngine;

/// <summary>
/// Only animates up and down; it sends nothing to other objects itself.
/// </summary>
public class Switch : MonoBehaviour {
	private const string ANIM_STATE = "AnimState";
	private const int DOWN_ANIM = 1;
	private const int UP_ANIM = 2;

	private Animator animator;

	// Use this for initialization
	void Start () {
		animator = GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter2D( Collider2D target ) {
		animator.SetInteger( ANIM_STATE, DOWN_ANIM );
	}

	void OnTriggerExit2D( Collider2D target ) {
		animator.SetInteger( ANIM_STATE, UP_ANIM );
	}
}
