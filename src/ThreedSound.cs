/*
 * On start, plays one randomly chosen clip from sounds through the object's AudioSource, if both
 * exist.
 */
using UnityEngine;

public class ThreedSound : MonoBehaviour {
	public AudioClip[] sounds;
	AudioSource audioSource;
	
	// Use this for initialization
	void Start () {
		if(GetComponent<AudioSource>()){
			audioSource = GetComponent<AudioSource>();
		}
		if(audioSource)
			if(sounds.Length > 0){
				// Integer Random.Range excludes the maximum, so the index stays inside the array.
				audioSource.clip = sounds[Random.Range(0 , sounds.Length)];
				audioSource.Play();
			}
	}
}
