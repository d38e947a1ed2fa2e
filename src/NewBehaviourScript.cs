/*
 * Plays the doorswish clip once, timer seconds after the object starts.
 */
using UnityEngine;
using System.Collections;

public class NewBehaviourScript : MonoBehaviour {
	public float timer;
	public AudioClip doorswish;
	
	IEnumerator Start () {
		yield return new WaitForSeconds (timer*1);
		audio.PlayOneShot(doorswish);
	}
}
