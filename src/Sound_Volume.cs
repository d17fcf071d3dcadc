using UnityEngine;

/// <summary>
/// Puts Sound.sound onto the volume of a sound-effect clone as it spawns.
/// </summary>
public class Sound_Volume : MonoBehaviour {

	void Awake () {
		GetComponent<AudioSource>().volume = Sound.sound ? 1f : 0f;
	}
}
