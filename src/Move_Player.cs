/*
 * When it touches a body tagged Red, Green or Blue, the player spawns its burst effect and is
 * destroyed. A score above the best is marked for saving and tells CameraController to show the
 * new best score; otherwise the death sound plays.
 */
using UnityEngine;

public class Move_Player : MonoBehaviour {

	public GameObject FX_Player_fin;
	public GameObject Sound_Player_fin;

	void Start () {
	
	}

	void OnCollisionEnter2D(Collision2D other) {
		if(other.gameObject.tag == "Red" || other.gameObject.tag == "Green" || other.gameObject.tag == "Blue"){
			Instantiate(FX_Player_fin, transform.position, transform.rotation);
			Destroy(gameObject);
			if(ScoreUpdate.cur_Score > ScoreUpdate.BestScore){
				ScoreUpdate.status_Save_cur_Score = true;
				CameraController.Show_NewBestScore = true;
			}else{
			Instantiate(Sound_Player_fin, transform.position, transform.rotation);
			}
		}
	}

	void Update () {
	
	}
}
