using UnityEngine;

/// <summary>
/// Removes a sound or FX clone once its clip has had time to play.
/// </summary>
public class Destroy_after_time : MonoBehaviour {

	public float time;

	void Update () {
		time -= Time.deltaTime;
		if(time < 0){
			Destroy(gameObject);
		}
	}
}
