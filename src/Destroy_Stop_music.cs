/*
 * Removes this object on any frame where the shared Music.music flag is true.
 */
using UnityEngine;

public class Destroy_Stop_music : MonoBehaviour {

	void Start () {
	
	}
	
	void Update () {
		if(Music.music){
			Destroy(gameObject);
		}
	}
}
