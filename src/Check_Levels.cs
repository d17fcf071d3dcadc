/*
 * Advances the saved level, wrapping past 10 to 1, once the static Finded_Items reaches
 * Count_Item, then plays a finish sound with music off. After the fade is idle and
 * "Fin_Level(Clone)" is gone, it loads scene CurLevel + 1, or scene 1 after a wrap.
 */
using UnityEngine;

public class Check_Levels : MonoBehaviour {

	public GameObject Sound_Fin_Level;
	public GameObject check_Sound_Fin_Level;
	public static int CurLevel;

	public static int Finded_Items;
	public int Count_Item;

	private bool chek_fin;

	void Awake () {
		if(PlayerPrefs.HasKey("CurLevel")){
			CurLevel = PlayerPrefs.GetInt("CurLevel");
		}
		
		Finded_Items = 0;
		chek_fin = false;
	}
	
	void Update () {
		if(Finded_Items == Count_Item && chek_fin == false){
			// Example: a saved level of 10 becomes 11, fails the range check and is reset to 1, so
			// scene 1 loads instead of 2.
			CurLevel++;
			
			if(CurLevel > 10){
				CurLevel = 1;
				PlayerPrefs.SetInt("CurLevel", CurLevel);
				PlayerPrefs.Save();
			}else if(CurLevel < 11){
				PlayerPrefs.SetInt("CurLevel", CurLevel);
				PlayerPrefs.Save();
			}
			
			// This flag makes the advance run once; without it CurLevel would rise on every frame
			// while the counts match.
			chek_fin = true;
			Instantiate(Sound_Fin_Level, transform.position, transform.rotation);
			Music.music = false;
		}
		
		if(chek_fin && SceneFadeInOut.Fading == false && CurLevel != 1){
			check_Sound_Fin_Level = GameObject.Find("Fin_Level(Clone)");
			if(check_Sound_Fin_Level == null){
				GameObject.Find("SceneFadeInOut").GetComponent<SceneFadeInOut>().EndScene(CurLevel + 1);
			}
		}else if(chek_fin && SceneFadeInOut.Fading == false && CurLevel == 1){
			check_Sound_Fin_Level = GameObject.Find("Fin_Level(Clone)");
			if(check_Sound_Fin_Level == null){
				GameObject.Find("SceneFadeInOut").GetComponent<SceneFadeInOut>().EndScene(1);
			}

		}
	}
}
