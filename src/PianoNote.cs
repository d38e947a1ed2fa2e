/*
 * Plays a piano note while the player stands in the trigger: pressing Control or Fire3 starts the
 * clip, and releasing it stops the AudioSource.
 */
using UnityEngine;

[System.Serializable]
public class PianoNote : MonoBehaviour
{
	private bool nearpiano;
	public AudioClip pianonote;
	public virtual void OnTriggerStay(Collider player)
	{
		if (player.gameObject.name == "player")
		{
			nearpiano = true;
		}
	}
	public virtual void OnTriggerExit(Collider player)
	{
		if (player.gameObject.name == "player")
		{
			nearpiano = false;
		}
	}
	public virtual void Update()
	{
		if (nearpiano)
		{
			if (Input.GetKeyDown(KeyCode.LeftControl) || Input.GetKeyDown(KeyCode.RightControl) || Input.GetButtonDown("Fire3"))
			{
				audio.PlayOneShot(pianonote);
			}
			// A release only counts while nearpiano is still true, so leaving the trigger with the
			// key held leaves the note sounding.
			if (Input.GetKeyUp(KeyCode.LeftControl) || Input.GetKeyUp(KeyCode.RightControl) || Input.GetButtonUp("Fire3"))
			{
				audio.Stop();
			}
		}
	}
	public virtual void Main()
	{
	}
}
