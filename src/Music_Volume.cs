/*
 * Sets this AudioSource's volume to 1 or 0 from Music.music, on wake and again every frame, so
 * toggles take effect at once.
 */
using UnityEngine;

public class Music_Volume : MonoBehaviour {

	void Awake () {

		if(Music.music){
			GetComponent<AudioSource>().volume = 1f;
}else{
			GetComponent<AudioSource>().volume = 0f;
		}
	}
	
	void Update () {

		if(Music.music){
			GetComponent<AudioSource>().volume = 1f;
		}else{
			GetComponent<AudioSource>().volume = 0f;
		}
	}
}
