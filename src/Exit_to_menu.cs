/*
 * Handles Escape while no fade runs. Outside the menu it fades to Load_Level. In the menu it quits
 * if the saved Rate is 1, or otherwise spawns the rating prompt in front of the camera, unless a
 * prompt is already open.
 */
using UnityEngine;

public class Exit_to_menu : MonoBehaviour {

	public GameObject Please_Rate_;
	public GameObject camera;
	public int Load_Level;
	public bool isMenu;
	
	private int Rate;
	void Awake () {
		// Rate is read only on wake, so a value Please_Rate saves later is not seen here until
		// this object is created again.
		if(PlayerPrefs.HasKey("Rate")){
			Rate = PlayerPrefs.GetInt("Rate");
		}else
		{
			PlayerPrefs.SetInt("Rate", 0);
			PlayerPrefs.Save();
			Rate = 0;
		}
	}

	void Update () {
		if(Input.GetKeyDown (KeyCode.Escape) && !isMenu && !SceneFadeInOut.Fading)
		{
			GameObject.Find("SceneFadeInOut").GetComponent<SceneFadeInOut>().EndScene(Load_Level);
		}
		if(Input.GetKeyDown (KeyCode.Escape) && isMenu && !SceneFadeInOut.Fading && !Please_Rate.Rate_Status){
			if(Rate == 1){
				
				Application.Quit();
				
			}else if(Rate == 0){
				
				Instantiate(Please_Rate_, new Vector3(camera.transform.position.x, camera.transform.position.y, -7f), transform.rotation);
				
			}
		}
	}
}
