/*
 * Shows a floating text message while the object named player is inside this trigger. On entry it
 * makes one message from HelpText if none exists, fades it in, and fades it out after 3 seconds.
 * Pressing k inside the trigger, or leaving it, fades the message out and destroys it early. Fade
 * and all three trigger handlers share the single message field.
 */
using System;
using Boo.Lang;
using UnityEngine;
        
[Serializable]
public class VRProximityAlert : MonoBehaviour
{
	public GameObject HelpText;
	public string whattosay;
	private GameObject message;
	public float NewRotation;
	public Vector3 location;
	public virtual System.Collections.IEnumerator OnTriggerEnter(Collider player)
	{
		if (player.gameObject.name == "player") {
			Debug.Log("nearchair2");
			if (!message) {
				location = transform.root.position;
				// Created at the root's position with a NewRotation yaw, then parented and zeroed
				// so it sits at this object's origin.
				message = (GameObject)UnityEngine.Object.Instantiate(HelpText, location, Quaternion.Euler(0, NewRotation, 0));
				message.transform.parent = transform;
				message.transform.localPosition = Vector3.zero;
				((TextMesh)message.GetComponent(typeof(TextMesh))).text = whattosay;
			}
			GameObject shown = message;
			yield return StartCoroutine_Auto(Fade(0, 1, 0.3f));
			yield return new WaitForSeconds(3f);
			// Exit or the k key may have destroyed the text during the wait, or a later entry made
			// a new one that it fades out itself.
			if (message && message == shown) {
				yield return StartCoroutine_Auto(Fade(1, 0, 0.3f));
				Destroy(message);
			}
		}
	}

	public virtual System.Collections.IEnumerator Fade(float start, float end, float length)
	{
		// i grows by deltaTime/length: a 0.3 second fade at 60 fps takes about 18 frames.
		for (float i = 0; i < 1.0f; i += Time.deltaTime * (1 / length)) {
			// If message is gone, nothing yields and the loop runs out within the same frame.
			if (message) {
				Color col = ((TextMesh)message.GetComponent(typeof(TextMesh))).color;
				col.a = Mathf.Lerp(start, end, i);
				((TextMesh)message.GetComponent(typeof(TextMesh))).color = col;
				yield return null;
			}
		}
	}

	public virtual System.Collections.IEnumerator OnTriggerStay(Collider player)
	{
		if (player.gameObject.name == "player" && Input.GetKeyUp("k") && message) {
			yield return StartCoroutine_Auto(Fade(1, 0, 0.3f));
			Destroy(message);
			Debug.Log("destroy text");
		}
	}

	public virtual System.Collections.IEnumerator OnTriggerExit(Collider player)
	{
		if (player.gameObject.name == "player") {
			Debug.Log("awaychair");
			if (message) {
				yield return StartCoroutine_Auto(Fade(1, 0, 0.3f));
				Destroy(message);
			}
		}
	}
}
