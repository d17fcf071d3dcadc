/*
 * Keeps the shared music flag in step with the saved MusicVolume key. On wake, a saved 0 spawns
 * Stop_music as a child and clears the flag, and a missing key stores 1. Clicking "Music" with no
 * fade and no rating prompt toggles the flag and saves 0 or 1. Muting spawns another Stop_music
 * child; unmuting only sets the flag.
 */
using UnityEngine;

public class Music : MonoBehaviour {

	public GameObject Stop_music;
	public bool isMenu;
	private GameObject temp;
	public static bool music = true;
	void Awake () {

		if(PlayerPrefs.HasKey ("MusicVolume")){
			
			int Volume = PlayerPrefs.GetInt ("MusicVolume");
			
			if(Volume == 0){
				
				// As a child, the spawned marker is destroyed along with this object.
				GameObject SoundClone = (GameObject)Instantiate(Stop_music, transform.position, transform.rotation);
				SoundClone.transform.parent = this.gameObject.transform;
				music = false;
				
			}
			
			if(Volume == 1){
				music = true;
			}
		}else{
			PlayerPrefs.SetInt ("MusicVolume", 1);
			PlayerPrefs.Save();
			music = true;
		}
	}

	void Update () {

			if (Input.GetMouseButtonDown (0) && SceneFadeInOut.Fading == false) {
			Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			RaycastHit2D hit = Physics2D.Raycast (ray.origin, ray.direction);
			
			if(Please_Rate.Rate_Status == false){
			
			if(hit.collider != null)
			{
				if(hit.collider.gameObject.name == "Music"){
					
					if(music == true){
						
						GameObject SoundClone = (GameObject)Instantiate(Stop_music, transform.position, transform.rotation);
						SoundClone.transform.parent = this.gameObject.transform;
						music = false;
						PlayerPrefs.SetInt ("MusicVolume", 0);
						PlayerPrefs.Save();
					}else{
						music = true;
						PlayerPrefs.SetInt ("MusicVolume", 1);
						PlayerPrefs.Save();
					}
				}
			}
		}
	}
}
}
