/*
 * Removes this object on any frame where the shared Sound.sound flag is true.
 */
using UnityEngine;

public class Destroy_Stop_sound : MonoBehaviour {

	void Start () {
	
	}
	
	void Update () {
		if(Sound.sound){
			Destroy(gameObject);
		}
	}
}
