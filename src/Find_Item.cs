/*
 * Find counts an item once while clicks remain and no fade runs: it plays a sound, raises
 * Check_Levels.Finded_Items, spends one click and asks Left_to_reload to redraw its counter. After
 * that the item fades and grows until it is invisible, then it is destroyed.
 */
using UnityEngine;
using UnityEngine.UI;

public class Find_Item : MonoBehaviour {

	private bool finded;
	private Image _image;
	private Color _color;
	public float eventAlphaThreshold;

	public GameObject Sound_findedItem;
	void Awake () {
		_color.r = 1f;
		_color.g = 1f;
		_color.b = 1f;
		_color.a = 1f;

		_image = GetComponent("Image") as Image;
		_image.eventAlphaThreshold = eventAlphaThreshold;
		finded = false;
	}

	public void Find () {
			if(Left_to_reload.Cur_Count_Click > 0 && finded == false && SceneFadeInOut.Fading == false)
			{
				finded = true;
				Instantiate(Sound_findedItem, transform.position, transform.rotation);
				Check_Levels.Finded_Items++;
				Left_to_reload.Cur_Count_Click--;
				Left_to_reload.refresh = true;
			}
	}

	void FixedUpdate () {
	if(finded){
		// Alpha drops by 1 per second, so a fully opaque item vanishes in about one second while
		// its scale grows by about 1 on each axis.
		_color.a -= 1f * Time.deltaTime;
		_image.color = _color;

		transform.localScale += new Vector3 (1f, 1f, 1f) * Time.deltaTime;

		if(_image.color.a <= 0f){
			Destroy(gameObject);
		}
		}
	}
}
