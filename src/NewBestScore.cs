/*
 * Shows ScoreUpdate.cur_Score in this label's TextMesh once, on wake.
 */
using UnityEngine;

public class NewBestScore : MonoBehaviour {

	private TextMesh TextMesh_;
	
	void Awake () {
		TextMesh_ = GetComponent("TextMesh") as TextMesh;
		TextMesh_.text = ""+ScoreUpdate.cur_Score;
	}
}
