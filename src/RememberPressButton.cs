/*
 * A button that opens a door only when the doorlock's ChangeColor reports green. Pressing Control
 * or Fire3 near it, or clicking it, runs ButtonShit. That coroutine clicks, plays the door's
 * opening animation, clears green and sets open. If green is false and the door was never opened,
 * it plays a refusal sound instead.
 */
using UnityEngine;

[System.Serializable]
public class RememberPressButton : MonoBehaviour
{
	public AudioClip click;
	public AudioClip uhuh;
	public bool open;
	private bool nearbutton;
	public virtual void OnTriggerStay(Collider player)
	{
		if (player.gameObject.name == "player")
		{
			nearbutton = true;
		}
	}
	public virtual void OnTriggerExit(Collider player)
	{
		if (player.gameObject.name == "player")
		{
			nearbutton = false;
		}
	}
	public virtual void Update()
	{
		if (nearbutton)
		{
			if (Input.GetKeyDown(KeyCode.LeftControl) || Input.GetKeyDown(KeyCode.RightControl) || Input.GetButtonDown("Fire3"))
			{
				// The button's own animation plays on every key press, whether or not the door
				// opens; the mouse path in OnMouseUp does not play it.
				animation.Play();
				StartCoroutine_Auto(ButtonShit());
			}
		}
	}
	public virtual void OnMouseUp()
	{
		StartCoroutine_Auto(ButtonShit());
	}
	public virtual System.Collections.IEnumerator ButtonShit()
	{
		Debug.Log("rememberclick");
		if (((ChangeColor) GameObject.FindWithTag("doorlock").GetComponent(typeof(ChangeColor))).green)
		{
			audio.PlayOneShot(click);
			yield return new WaitForSeconds(0.5f);
			GameObject.Find("door").GetComponent("Animation").animation.Play("remeberopendoor");
			yield return new WaitForSeconds(0.5f);
			((ChangeColor) GameObject.FindWithTag("doorlock").GetComponent(typeof(ChangeColor))).green = false;
			open = true;
		}
		// Checked after the first branch, which itself sets green to false; open guards against
		// that, so a successful press does not also play uhuh.
		if (!((ChangeColor) GameObject.FindWithTag("doorlock").GetComponent(typeof(ChangeColor))).green && !open)
		{
			audio.PlayOneShot(uhuh);
		}
	}
	public virtual void Main()
	{
	}
}
