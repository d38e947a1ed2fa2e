/*
 * Opens a door once: the first time an object named player enters the trigger, it plays the
 * default animation and a creak sound.
 */
using UnityEngine;

[System.Serializable]
public class OpenDoorOnPush : MonoBehaviour
{
	/// <summary>
	/// Set after the first opening and never cleared, so any later entry does nothing.
	/// </summary>
	private bool dooropen;
	public AudioClip creak;
	public virtual void OnTriggerEnter(Collider player)
	{
		if (player.gameObject.name == "player" && !dooropen)
		{
			Debug.Log("hitdoor");
			animation.Play();
			audio.PlayOneShot(creak);
			dooropen = true;
		}
	}
	public virtual void Main()
	{
	}
	public OpenDoorOnPush()
	{
	}
}
