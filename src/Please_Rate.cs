/*
 * While this prompt exists, Rate_Status, set on wake, blocks other click and Escape handlers.
 * "Back_yes" saves Rate 1, opens the store page and quits. "Back_no" saves Rate 0 and quits.
 * Exit_to_menu later reads Rate 1 and quits without showing the prompt.
 */
using UnityEngine;

public class Please_Rate : MonoBehaviour {
		
	private int Rate;
	public static bool Rate_Status;
	public bool Butt_Yes;
	public bool Butt_No;
	void Awake () {
	
	if(PlayerPrefs.HasKey("Rate")){
			Rate = PlayerPrefs.GetInt("Rate");
		}else
		{
			PlayerPrefs.SetInt("Rate", 0);
			PlayerPrefs.Save();
			Rate = 0;
		}
	Rate_Status = true;	
	}


	void Update () {
		
		if (Input.GetMouseButtonDown (0) && SceneFadeInOut.Fading == false) {
			Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			RaycastHit2D hit = Physics2D.Raycast(ray.origin, ray.direction);
			
			if(hit.collider != null)
			{
				if(hit.collider.gameObject.name == "Back_yes"){
					PlayerPrefs.SetInt("Rate", 1);
					PlayerPrefs.Save();
					Application.OpenURL("market://details?id=com.QuadaNo.ApocalypseHiddenObjects");
					Application.Quit();
				}else if(hit.collider.gameObject.name == "Back_no"){
					PlayerPrefs.SetInt("Rate", 0);
					PlayerPrefs.Save();
					Application.Quit();
				}
			}
		}
	}
}
