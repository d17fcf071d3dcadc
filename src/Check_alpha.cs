/*
 * Copies the inspector threshold onto this object's Image when Check_Alpha is called, so clicks on
 * pixels with lower alpha are ignored.
 */
using UnityEngine;
using UnityEngine.UI;

public class Check_alpha : MonoBehaviour {

	public float eventAlphaThreshold;

	private Image _image;

	void Awake () {

		_image = GetComponent("Image") as Image;
	}

	public void Check_Alpha () {

		_image.eventAlphaThreshold = eventAlphaThreshold;
	}
	
	void Update () {


	}
}
