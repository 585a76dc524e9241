/*
 * Plays the AudioSource fetched in Start whenever a collider tagged Player enters this object's
 * trigger.
 */
using UnityEngine;

public class PlayRingCollectSound : MonoBehaviour {
	public AudioSource Source;

	// Use this for initialization
	void Start () {
		
		Source = GetComponent<AudioSource>();
	
	}
	
	void OnTriggerEnter(Collider col) {
		if (col.gameObject.tag == "Player") {
			Source.Play();
				print("Sound Played");
		}
		}
}
