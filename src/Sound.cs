using UnityEngine;

/// <summary>
/// Restores and toggles the sound-effect setting stored as 0 or 1 in "SoundVolume".
/// </summary>
public class Sound : MonoBehaviour {

	public GameObject Stop_sound;
	public static bool sound = true;
	void Awake () {

		if(PlayerPrefs.HasKey ("SoundVolume") == false){
			PlayerPrefs.SetInt ("SoundVolume", 1);
			PlayerPrefs.Save();
		}
		sound = PlayerPrefs.GetInt ("SoundVolume") == 1;
		if(sound == false){
			Show_Stop_sound();
		}
	}

	void Update () {

		if (Input.GetMouseButtonDown (0) && SceneFadeInOut.Fading == false && Please_Rate.Rate_Status == false) {
			Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			RaycastHit2D hit = Physics2D.Raycast (ray.origin, ray.direction);

			// Each toggle saves at once, so the setting survives a restart.
			if(hit.collider != null && hit.collider.gameObject.name == "Sound"){
				sound = !sound;
				if(sound == false){
					Show_Stop_sound();
				}
				PlayerPrefs.SetInt ("SoundVolume", sound ? 1 : 0);
				PlayerPrefs.Save();
			}
		}
	}

	// The stop marker is parented here and destroys itself when sound turns back on.
	void Show_Stop_sound () {
		GameObject SoundClone = (GameObject)Instantiate(Stop_sound, transform.position, transform.rotation);
		SoundClone.transform.parent = this.gameObject.transform;
	}
}
