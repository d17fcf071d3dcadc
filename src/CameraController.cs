/*
 * Reads the saved level on wake and, for levels 1 to 3, spawns that level's music prefab at the
 * player and clears the shared new-best-score flag. When another script sets Show_NewBestScore, it
 * spawns the score label and sound once. After the player object is gone, a click or the end of
 * the timeReturn_toMenu countdown fades to scene 1, unless the game is paused.
 */
using UnityEngine;

public class CameraController : MonoBehaviour {
	public static int CurLevel;

	public GameObject player;
	
	public GameObject Sound_Dungeon;
	public GameObject Sound_Desert;
	public GameObject Sound_Hell;
	public GameObject Sound_NBS;

	public GameObject NewBestScore;
	public static bool Show_NewBestScore;
	private int rnd;

	private bool check_Show_NewBestScore;

	public float smooth;
	private float cam_Y;
	private float cam_Z;

	public float timeReturn_toMenu;
	void Awake () {

		// With no saved level, 1 is stored and used, so a first run gets Sound_Dungeon.
		if(PlayerPrefs.HasKey("CurLevel") == true){
			CurLevel = PlayerPrefs.GetInt("CurLevel");
		}else
		{
			PlayerPrefs.SetInt("CurLevel", 1);
			PlayerPrefs.Save();
			CurLevel = 1;
		}
		
		if(CurLevel == 1){
			Instantiate(Sound_Dungeon, player.transform.position, player.transform.rotation);
			Show_NewBestScore = false;
			check_Show_NewBestScore = false;
		}
		
		if(CurLevel == 2){
			Instantiate(Sound_Desert, player.transform.position, player.transform.rotation);
			Show_NewBestScore = false;
			check_Show_NewBestScore = false;
		}
		
		if(CurLevel == 3){
			Instantiate(Sound_Hell, player.transform.position, player.transform.rotation);
			Show_NewBestScore = false;
			check_Show_NewBestScore = false;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(Show_NewBestScore){

			Instantiate(NewBestScore, new Vector3(transform.position.x, 6f, -5f), Quaternion.identity);
			
			Instantiate(Sound_NBS, transform.position, transform.rotation);

			// Clearing the flag stops the label from spawning again next frame. Setting
			// check_Show_NewBestScore halts both the countdown and the click exit, so the camera
			// no longer returns to scene 1 itself.
			Show_NewBestScore = false;
			check_Show_NewBestScore = true;
		}
		if(player == null && !check_Show_NewBestScore){	
			timeReturn_toMenu-= Time.deltaTime;
		}
	}
	
	
	
	void LateUpdate () {
		cam_Y = transform.position.y;
		cam_Z = transform.position.z;

		if(!Pause.pause){
			if((Input.GetMouseButtonDown (0) && !check_Show_NewBestScore && player == null) || timeReturn_toMenu < 0)
			{
				GameObject.Find("SceneFadeInOut").GetComponent<SceneFadeInOut>().EndScene(1);
			}
		}
	}
}
