/*
 * When the object named "More Games" is clicked and no fade runs, opens a store search link
 * through Application.OpenURL.
 */
using UnityEngine;

public class More_Games : MonoBehaviour {

	void Start () {
	
	}

	void Update () {
		if (Input.GetMouseButtonDown (0) && SceneFadeInOut.Fading == false) {
			Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			RaycastHit2D hit = Physics2D.Raycast (ray.origin, ray.direction);

			if (hit.collider != null) {
				
				if(hit.collider.gameObject.name == "More Games"){

					Application.OpenURL("market://search?q=pub:QuadaNo");

			}
			}
		}
	}
}
