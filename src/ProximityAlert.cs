/*
 * Shows a text prompt while the player is near. Entering the trigger creates or reuses a GUIText
 * from the ProximityText prefab holding whattosay, fades it in, waits three seconds and fades it
 * out. Pressing K inside the trigger, or leaving it, fades and destroys the prompt sooner. All of
 * these paths share the message field, and Fade works on that field rather than on an object
 * passed to it.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public class ProximityAlert : MonoBehaviour
{
	public GameObject ProximityText;
	public string whattosay;
	private GameObject message;
	public virtual System.Collections.IEnumerator OnTriggerEnter(Collider player)
	{
		if (player.gameObject.name == "player")
		{
			Debug.Log("nearchair2");
			if (!message)
			{
				// Created only when none exists, so re-entering while a prompt is still shown
				// reuses it instead of stacking copies.
				message = (GameObject) Instantiate(ProximityText, new Vector3(0.5f, 0.5f, 0.5f), Quaternion.identity);
				((GUIText) message.GetComponent(typeof(GUIText))).text = whattosay;
			}
			// Kept so the later check can tell whether message still refers to this entry's
			// object.
			GameObject shown = message;
			yield return StartCoroutine_Auto(Fade(0, 1, 0.3f));
			yield return new WaitForSeconds(3);
			// The message may already be gone because K or leaving the trigger destroyed it, or
			// belong to a later entry, which fades it out itself.
			if (message && message == shown)
			{
				yield return StartCoroutine_Auto(Fade(1, 0, 0.3f));
				Destroy(message);
			}
		}
	}
	public virtual System.Collections.IEnumerator Fade(float start, float end, float length)
	{
		// i grows by deltaTime/length each frame; at 60 fps with length 0.3 that is about 0.056,
		// so a fade takes about 18 frames. If message is gone, nothing yields and the loop ends
		// within the same frame.
		for (float i = 0; i < 1; i += Time.deltaTime * (1 / length))
		{
			if (message)
			{
				Color color = ((GUIText) message.GetComponent(typeof(GUIText))).color;
				color.a = Mathf.Lerp(start, end, i);
				((GUIText) message.GetComponent(typeof(GUIText))).color = color;
				yield return null;
			}
		}
	}
	public virtual System.Collections.IEnumerator OnTriggerStay(Collider player)
	{
		if (player.gameObject.name == "player" && Input.GetKeyUp(KeyCode.K) && message)
		{
			yield return StartCoroutine_Auto(Fade(1, 0, 0.3f));
			Destroy(message);
			Debug.Log("destroy text");
		}
	}
	public virtual System.Collections.IEnumerator OnTriggerExit(Collider player)
	{
		if (player.gameObject.name == "player")
		{
			Debug.Log("awaychair");
			if (message)
			{
				yield return StartCoroutine_Auto(Fade(1, 0, 0.3f));
				Destroy(message);
			}
		}
	}
	public virtual void Main()
	{
	}
}
