/*
 * Removes this object as soon as the shared Info.info flag is false.
 */
using UnityEngine;

public class Destroy_Info_after_info : MonoBehaviour {

	void Start () {
	
	}

	void Update () {
		if(!Info.info){
			Destroy(gameObject);
		}
	}
}
