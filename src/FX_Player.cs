/*
 * Keeps this effect on the player's position each frame and removes it once the player is
 * destroyed.
 */
using UnityEngine;

public class FX_Player : MonoBehaviour {
	public GameObject player;

	void Start () {
	
	}
	
	void Update () {
		if(player != null){
			transform.position = player.transform.position;
		}else{
			Destroy(gameObject);
		}
	}
}
