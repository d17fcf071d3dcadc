/*
 * On a click with no fade and no rating prompt, casts a ray at the pointer. Hitting "Info" spawns
 * the info panel in front of the camera and sets the shared info flag, or clears the flag if it is
 * already set. Hitting the spawned panel also clears it, and Destroy_Info_after_info watches that
 * flag.
 */
using UnityEngine;

public class Info : MonoBehaviour {

	public GameObject Info_after_Info;
	public GameObject camera;

	public static bool info=false;

// Use this for initialization
void Start () {

}

// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonDown (0) && SceneFadeInOut.Fading == false) {
		Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
		RaycastHit2D hit = Physics2D.Raycast (ray.origin, ray.direction);
		
		if(Please_Rate.Rate_Status == false){
		
		if(hit.collider != null)
		{
			if(hit.collider.gameObject.name == "Info"){
				
				if(info == false){
					
					Instantiate(Info_after_Info, new Vector3(camera.transform.position.x, camera.transform.position.y, -6f), transform.rotation);
					info = true;
					
				}else{
					
					info = false;
					
				}
				
			}else if(hit.collider.gameObject.name == "Info_after_Info(Clone)" &&  info == true){
				
				info = false;
				
			}
			
		}
	}
}
}
}
