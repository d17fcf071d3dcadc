/*
 * Reads the saved level, storing 1 when none exists. Clicking "Level_1" with no fade running
 * starts play at that level.
 */
using UnityEngine;

public class Menu_Select_Level : MonoBehaviour {

	public static int CurLevel;
	void Awake () {
		
		if(PlayerPrefs.HasKey ("CurLevel")){
			
			CurLevel = PlayerPrefs.GetInt ("CurLevel");
			
		}else{
			
			PlayerPrefs.SetInt ("CurLevel", 1);
			PlayerPrefs.Save();
			CurLevel = 1;
			
		}
	}
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		if (Input.GetMouseButtonDown (0) && SceneFadeInOut.Fading == false) {
			Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			RaycastHit2D hit = Physics2D.Raycast(ray.origin, ray.direction);

			if(hit.collider !=null)
				{
					if(hit.collider.gameObject.name == "Level_1"){
						Play_Game(CurLevel);
					}

			}
		}
	}


	void Play_Game (int level){
		
		// The index comes from the static CurLevel, so saved level 3 fades to scene 4.
		GameObject.Find("SceneFadeInOut").GetComponent<SceneFadeInOut>().EndScene(CurLevel+1);
		
	}
}
