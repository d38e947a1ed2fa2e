/*
 * On mouse release over this object, hides blue's renderer, swaps glow for greenbutton and plays
 * click. It then enables a fixed set of components on Cubedoor, Cube1 to Cube5, liftnoises, player
 * and Piano. One second later it turns off blue's audio and destroys itself.
 */
using System;
using UnityEngine;
using System.Collections;
[Serializable]
public class button : MonoBehaviour
{
	public AudioClip click;
	public GameObject greenbutton;
	public GameObject glow;
	public virtual IEnumerator OnMouseUp()
	{
		// GameObject.Find returns only active objects, so each named object must be active at
		// click time.
		GameObject.Find("blue").renderer.enabled = false;
		glow.SetActive(false);
		greenbutton.SetActive(true);
		audio.PlayOneShot(click);
		// Enabling a door or doortwo component for the first time runs its Start, which begins
		// that script's timer wait.
		Debug.Log("Button Down");
		((unfreeze)GameObject.Find("Cubedoor").GetComponent(typeof(unfreeze))).enabled = true;
		((door)GameObject.Find("Cubedoor").GetComponent(typeof(door))).enabled = true;
		((NewBehaviourScript)GameObject.Find("Cubedoor").GetComponent(typeof(NewBehaviourScript))).enabled = true;
		((unfreeze)GameObject.Find("Cube1").GetComponent(typeof(unfreeze))).enabled = true;
		((door)GameObject.Find("Cube1").GetComponent(typeof(door))).enabled = true;
		((unfreeze)GameObject.Find("Cube2").GetComponent(typeof(unfreeze))).enabled = true;
		((door)GameObject.Find("Cube2").GetComponent(typeof(door))).enabled = true;
		((unfreeze)GameObject.Find("Cube3").GetComponent(typeof(unfreeze))).enabled = true;
		((door)GameObject.Find("Cube3").GetComponent(typeof(door))).enabled = true;
		((unfreeze)GameObject.Find("Cube4").GetComponent(typeof(unfreeze))).enabled = true;
		((unfreeze)GameObject.Find("Cube5").GetComponent(typeof(unfreeze))).enabled = true;
		((swapaudio)GameObject.Find("liftnoises").GetComponent(typeof(swapaudio))).enabled = true;
		((unfreezecamera)GameObject.Find("player").GetComponent(typeof(unfreezecamera))).enabled = true;
		((door)GameObject.Find("player").GetComponent(typeof(door))).enabled = true;
		((doortwo)GameObject.Find("player").GetComponent(typeof(doortwo))).enabled = true;
		((turnitup)GameObject.Find("Piano").GetComponent(typeof(turnitup))).enabled = true;
		yield return new WaitForSeconds(1f);
		GameObject.Find("blue").audio.enabled = false;
		// With this object gone, a later click cannot run the sequence again.
		Destroy(gameObject);
	}
}
