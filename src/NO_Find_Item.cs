/*
 * A miss, while clicks remain, fewer than 5 items are found and no fade runs, plays a sound,
 * spends one click and flags the counter for redraw.
 */
using UnityEngine;
using UnityEngine.UI;

public class NO_Find_Item : MonoBehaviour {

	public GameObject Sound_NO_find;

	void Start () {
	
	}
	
	void Update () {
	
	}

	public void NO_Find (){
		if(Left_to_reload.Cur_Count_Click > 0 && Check_Levels.Finded_Items < 5 && SceneFadeInOut.Fading == false)
			{
				Instantiate(Sound_NO_find, transform.position, transform.rotation);
				Left_to_reload.Cur_Count_Click--;
				Left_to_reload.refresh = true;
			}
	}
}
