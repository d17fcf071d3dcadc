using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fades the screen in as a scene starts, and out after EndScene before it loads the next scene.
/// Fading is true while either runs.
/// </summary>
public class SceneFadeInOut : MonoBehaviour {

	public float fadeSpeed;
	public static bool Fading;

	private Image _image;
	private Color _color;
	private bool sceneEnding;
	private int Load_Level;

	void Awake () {
		_image = GetComponent("Image") as Image;
		_color = _image.color;
		_color.a = 1f;
		_image.color = _color;
		sceneEnding = false;
		Fading = true;
	}

	// Unscaled time, so that a paused game still fades.
	void Update () {
		if(sceneEnding){
			_color.a += fadeSpeed * Time.unscaledDeltaTime;
			if(_color.a >= 1f){
				_color.a = 1f;
				Application.LoadLevel(Load_Level);
			}
		}else if(_color.a > 0f){
			_color.a -= fadeSpeed * Time.unscaledDeltaTime;
			if(_color.a < 0f){
				_color.a = 0f;
			}
		}
		_image.color = _color;
		Fading = sceneEnding || _color.a > 0f;
	}

	/// <summary>
	/// Only the first call counts, so calling it every frame still loads the scene once.
	/// </summary>
	public void EndScene (int level) {
		if(sceneEnding == false){
			sceneEnding = true;
			Load_Level = level;
			Fading = true;
		}
	}
}
