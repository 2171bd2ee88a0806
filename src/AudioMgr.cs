using UnityEngine;

/// <summary>
/// Plays the sound effects; clips are indexed by Sfx.
/// </summary>
public class AudioMgr : MonoBehaviour {
	public static AudioMgr Instance;
	public AudioSource source;
	public AudioClip[] sfxClips;

	void Awake() {
		Instance = this;
	}

	public void PlaySfx( Sfx sfx ) {
		source.PlayOneShot( sfxClips[ (int)sfx ] );
	}
}
