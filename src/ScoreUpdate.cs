using UnityEngine;

/// <summary>
/// Counts one point a second while the player lives and keeps the best score in "BestScore".
/// </summary>
public class ScoreUpdate : MonoBehaviour {

	public GameObject player;
	private TextMesh TextMesh_;
	private float time;

	public static int cur_Score;
	public static int BestScore;
	public static bool status_Save_cur_Score;

	void Awake () {
		cur_Score = 0;
		status_Save_cur_Score = false;
		if(PlayerPrefs.HasKey("BestScore")){
			BestScore = PlayerPrefs.GetInt("BestScore");
		}else
		{
			PlayerPrefs.SetInt("BestScore", 0);
			PlayerPrefs.Save();
			BestScore = 0;
		}
		TextMesh_ = GetComponent("TextMesh") as TextMesh;
		TextMesh_.text = ""+cur_Score;
	}

	void Update () {
		if(player != null){
			time += Time.deltaTime;
			cur_Score = (int)time;
			TextMesh_.text = ""+cur_Score;
		}

		// Move_Player sets the flag when the run beat the best score.
		if(status_Save_cur_Score){
			PlayerPrefs.SetInt("BestScore", cur_Score);
			PlayerPrefs.Save();
			BestScore = cur_Score;
			status_Save_cur_Score = false;
		}
	}
}
