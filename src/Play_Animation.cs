/*
 * Plays the attached Animation's default clip the first time Play_Anim is called; later calls do
 * nothing.
 */
using UnityEngine;

public class Play_Animation : MonoBehaviour {

	private Animation _anim;
	private bool anim_status;
	void Awake () {
	_anim = GetComponent("Animation") as Animation;
	anim_status = false;
	}

	public void Play_Anim () {
		if(anim_status == false){
		_anim.Play();
		anim_status = true;
		}
	}
	void Update () {


	}
}
