/*
 * Plays the sound clip once when a mouse click on this object ends.
 */
using UnityEngine;

public class GenericPlaySoundOnClick : MonoBehaviour {
	
	public AudioClip sound;
	
	void OnMouseUp() {
		audio.PlayOneShot(sound);
	}
	
}
