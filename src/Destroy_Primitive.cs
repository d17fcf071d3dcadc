/*
 * Spins the body with a random integer torque from -100 to 99 on wake. Once another script sets
 * destroy, it spawns the finish effect and sound and removes itself.
 */
using UnityEngine;

public class Destroy_Primitive : MonoBehaviour {

	public GameObject FX_Fin;
	public GameObject Sound_Box_fin;
	private int rnd;
	public bool destroy;
	
	void Awake () {
	
		 rnd = Random.Range(-100 , 100);
	
		GetComponent<Rigidbody2D>().AddTorque(rnd);
		destroy = false;
	}

	void Update () {
		if(destroy){
			Instantiate(FX_Fin, transform.position, transform.rotation);
			Instantiate(Sound_Box_fin, transform.position, transform.rotation);
			Destroy(gameObject);
		}
	}
}
