using UnityEngine;

/// <summary>
/// The brain; recalling the ball can be blocked by level pieces.
/// </summary>
public class Brain : MonoBehaviour {
	public static Brain Instance;
	public bool canRecall = true;

	void Awake() {
		Instance = this;
	}

	public void SetCanRecall( bool canRecall ) {
		this.canRecall = canRecall;
	}
}
