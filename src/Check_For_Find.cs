/*
 * Once the watched Item object is destroyed, plays Sound_Show_Icon here and removes this watcher.
 */
using UnityEngine;

public class Check_For_Find : MonoBehaviour {

	public GameObject Item;
	public GameObject Sound_Show_Icon;
	
	void Start () {
	
	}
	
	void Update () {
		if(Item == null){
			Instantiate(Sound_Show_Icon, transform.position, transform.rotation);
			Destroy(gameObject);
		}
	}
}
