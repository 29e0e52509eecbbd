/*
 * Survives scene loads and, each time its audio stops, loads and plays the other of two music
 * clips.
 */
using UnityEngine;

public class DontDestroyScript : MonoBehaviour {

	private int track = 2;

	void Start () {
		DontDestroyOnLoad (this);
	}
	
	void Update () {
		if (!audio.isPlaying) {
			audio.clip = Resources.Load<AudioClip>("Music/" + track);
			audio.Play ();
			if(track == 2){
				track = 1;
			}else{
				track = 2;
			}
		}
	}
}
