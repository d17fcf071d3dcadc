/*
 * Toggles pause on a click while no fade and no rating prompt are active. Clicking "Pause" sets
 * Time.timeScale to 0, pauses audio and spawns the resume button in front of the camera. A second
 * click on "Pause", or a click on that button, sets timeScale back to 1 and resumes audio. In the
 * menu the audio is the Music array; in a level it is the music clone CameraController spawned,
 * found by name.
 */
using UnityEngine;

public class Pause : MonoBehaviour {

	public GameObject Play_after_pause;
	public GameObject camera;
	public bool isMenu;
	public static bool pause=false;
	public GameObject[] Music;
	void Start () {
	
	}
	
	void Update () {
		if (Input.GetMouseButtonDown (0) && SceneFadeInOut.Fading == false) {
		Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
		RaycastHit2D hit = Physics2D.Raycast (ray.origin, ray.direction);
		
		if(Please_Rate.Rate_Status == false){
		
		if(hit.collider != null)
		{
			if(hit.collider.gameObject.name == "Pause"){
				
				if(pause == false){
					// Update and mouse input still run at a timeScale of 0, which is why this same
					// script can catch the click that unpauses.
					Time.timeScale = 0f;
					
					
					if(isMenu){
						foreach(GameObject thing in Music){
							thing.GetComponent<AudioSource>().Pause();
						}
					}else{
					
					// Only levels 1 to 3 match, the same levels for which CameraController spawns
					// a music clone.
					if(CameraController.CurLevel == 1){
						GameObject.Find("Dungeon(Clone)").GetComponent<AudioSource>().Pause();
					}
				    if(CameraController.CurLevel == 2){
				     GameObject.Find("Desert(Clone)").GetComponent<AudioSource>().Pause();
					}
				     if(CameraController.CurLevel == 3){
				     GameObject.Find("Hell(Clone)").GetComponent<AudioSource>().Pause();
				     }
					}

					Instantiate(Play_after_pause, new Vector3(camera.transform.position.x, camera.transform.position.y, -6f), transform.rotation);
					pause = true;
				}else{

					Time.timeScale = 1f;
					if(isMenu){
						foreach(GameObject thing in Music){
							thing.GetComponent<AudioSource>().Play();
						}
					}else{
					if(CameraController.CurLevel == 1){
						GameObject.Find("Dungeon(Clone)").GetComponent<AudioSource>().Play();
					}
					if(CameraController.CurLevel == 2){
						GameObject.Find("Desert(Clone)").GetComponent<AudioSource>().Play();
					}
					if(CameraController.CurLevel == 3){
						GameObject.Find("Hell(Clone)").GetComponent<AudioSource>().Play();
					}
					}
					pause = false;
				}

				}else if(hit.collider.gameObject.name == "Play_after_pause(Clone)" &&  pause == true){
				
				// A click on the spawned resume button undoes the pause the same way a second
				// click on "Pause" does.
				Time.timeScale = 1f;
					if(isMenu){
						foreach(GameObject thing in Music){
							thing.GetComponent<AudioSource>().Play();
						}
					}else{
						if(CameraController.CurLevel == 1){
							GameObject.Find("Dungeon(Clone)").GetComponent<AudioSource>().Play();
						}
						if(CameraController.CurLevel == 2){
							GameObject.Find("Desert(Clone)").GetComponent<AudioSource>().Play();
						}
						if(CameraController.CurLevel == 3){
							GameObject.Find("Hell(Clone)").GetComponent<AudioSource>().Play();
						}
					}
				
				pause = false;
				}

		}
	}
}
}
}
