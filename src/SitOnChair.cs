/*
 * Shows a ProximityText instance while the player is inside the trigger, creating it on entry and
 * destroying it on exit.
 */
using UnityEngine;

[System.Serializable]
public class SitOnChair : MonoBehaviour
{
	public GameObject ProximityText;
	private GameObject message;
	public virtual void OnTriggerEnter(Collider player)
	{
		if (player.gameObject.name == "player")
		{
			Debug.Log("nearchair2");
			// Each entry creates a new instance and overwrites message, so only the latest one is
			// destroyed on exit.
			message = (GameObject) Instantiate(ProximityText, new Vector3(0.5f, 0.5f, 0.5f), Quaternion.identity);
		}
	}
	public virtual void OnTriggerExit(Collider player)
	{
		if (player.gameObject.name == "player")
		{
			Debug.Log("awaychair");
			Destroy(message);
		}
	}
	public virtual void Main()
	{
	}
}
