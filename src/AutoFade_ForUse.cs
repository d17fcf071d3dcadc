/*
 * Ends the scene through the SceneFadeInOut object, loading Load_Level, when the time countdown
 * runs out or on a left click. With Wait_Animation set, the click counts only when the game is not
 * paused and the named animation has stopped.
 */
using UnityEngine;

public class AutoFade_ForUse : MonoBehaviour {
	public int Load_Level;
	public bool Wait_Animation;
	public string Anim;
	public bool Wait_Time;
	public float time;

	void Awake () {
		
	}

	void Update () {
		if(Wait_Time){
			time -= Time.deltaTime;
			if(time < 0){
				GameObject.Find("SceneFadeInOut").GetComponent<SceneFadeInOut>().EndScene(Load_Level);
			}
		}

		if(Input.GetMouseButtonDown (0) && !Wait_Animation){
			GameObject.Find("SceneFadeInOut").GetComponent<SceneFadeInOut>().EndScene(Load_Level);
		}else if(Input.GetMouseButtonDown (0) && Wait_Animation &&!Pause.pause && !GetComponent<Animation>().IsPlaying (Anim)){
			GameObject.Find("SceneFadeInOut").GetComponent<SceneFadeInOut>().EndScene(Load_Level);
		}
	}
}
