/*
 * When something enters this trigger, the camera first slides to camStart if one is set, and then
 * the cutscene starts. Starting it unfreezes the held animator. It then makes a cutscene object
 * from the prefab, or builds an empty one with the main camera parented to it and a new Animator
 * running animController.
 */
using UnityEngine;
using System.Collections;

public class CutsceneTrigger : MonoBehaviour {

	public Animator anim;
	public RuntimeAnimatorController animController;
	public Transform camStart;
	public GameObject cutscenePrefab;
	// Use this for initialization
	void Start () {
		anim.speed = 0;
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnTriggerEnter2D() {
		if (camStart != null) {
			StartCoroutine( moveCamToStart() );
		} else {
			startCutscene();
		}
		
	}

	IEnumerator moveCamToStart() {
		Camera cam = Camera.main;
		float dist = Vector3.Distance( cam.transform.position, camStart.position);
		while (Vector3.Distance( cam.transform.position, camStart.position) > 0.01f) {
			// Each frame moves a sixtieth of the starting distance, so the slide takes about sixty
			// frames; with a distance of 6 each step is 0.1.
			cam.transform.position = Vector3.MoveTowards( cam.transform.position, camStart.position, dist / 60.0f);
			yield return null;
		}
		startCutscene();
	}

	void startCutscene() {
		// the assigned animator runs again now the cutscene starts
		anim.speed = 1;
		GameObject cutscene;
		if (cutscenePrefab) {
			cutscene = Object.Instantiate( cutscenePrefab );
		} else {
			cutscene = new GameObject("cutscene_object");
		
			cutscene.transform.position = Vector3.zero;
			Camera.main.transform.SetParent( cutscene.transform );
			anim = cutscene.AddComponent<Animator>();
			anim.runtimeAnimatorController = animController;
		}
	
		
		
	}
}
