/*
 * Holds the shared click budget, seeded from Count_Item, and shows it in a TextMesh that is
 * redrawn whenever another script sets refresh. When clicks run out with fewer than 5 items found,
 * it mutes music and plays the failure sound once. Once that sound is gone and no fade runs, it
 * loads scene Check_Levels.CurLevel + 1.
 */
using UnityEngine;

public class Left_to_reload : MonoBehaviour {
	
	public int Count_Click;
	private TextMesh TextMesh_;

	public GameObject Sound_NO_findedItem;
	public GameObject check_Sound_NO_Fin_Level;

	public static int Cur_Count_Click;
	public static bool refresh;

	private bool chek_NO_fin;

	void Awake () {

		Cur_Count_Click = Count_Click;
		refresh = false;
		chek_NO_fin = false;
		TextMesh_ = GetComponent("TextMesh") as TextMesh;
		TextMesh_.text = ""+Cur_Count_Click;
	}

	void Update () {
		if(refresh){
			TextMesh_.text = ""+Cur_Count_Click;
			refresh = false;
		}
		
		if(Cur_Count_Click <= 0 && Check_Levels.Finded_Items < 5 && chek_NO_fin == false){
			Music.music = false;
			Instantiate(Sound_NO_findedItem, transform.position, transform.rotation);
			chek_NO_fin = true;
		}
		if(chek_NO_fin && SceneFadeInOut.Fading == false){
			check_Sound_NO_Fin_Level = GameObject.Find("NO_findedItem(Clone)");
			if(check_Sound_NO_Fin_Level == null){
				// CurLevel was not advanced on failure, so on level 2 this loads scene 3 again and
				// the same level restarts.
				GameObject.Find("SceneFadeInOut").GetComponent<SceneFadeInOut>().EndScene(Check_Levels.CurLevel + 1);
			}
		}
	}
}
