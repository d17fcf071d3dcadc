/*
 * Removes this object on the first frame the game is not paused.
 */
using UnityEngine;

public class Destroy_Play_after_pause : MonoBehaviour {

	void Start () {
	
	}
	
	void Update () {
		if(!Pause.pause){
			Destroy(gameObject);
		}
	}
}
