/*
 * Seats or stands the player with Left Control while inside the trigger. Sitting saves the
 * player's position and camera height, moves the player to seatedposition, sets the camera height
 * to seatedheight and turns off CharacterMotor control. Standing restores the saved values and
 * turns control back on. The seated flag chooses which of the two happens.
 */
using UnityEngine;

[System.Serializable]
public class SitDown : MonoBehaviour
{
	public Vector3 seatedposition;
	public float seatedheight;
	public Vector3 standingposition;
	public float standingheight;
	public bool seated;
	private bool nearseat;
	public virtual void OnTriggerStay(Collider player)
	{
		if (player.gameObject.name == "player")
		{
			nearseat = true;
		}
	}
	public virtual void OnTriggerExit(Collider player)
	{
		if (player.gameObject.name == "player")
		{
			nearseat = false;
		}
	}
	public virtual void Update()
	{
		if (nearseat)
		{
			sitdown();
		}
	}
	public virtual void sitdown()
	{
		if (Input.GetKeyDown(KeyCode.LeftControl))
		{
			sit();
			// Both are called but each checks seated first, so only one acts: with seated false,
			// sit moves the player and stand does nothing, and the toggle after them then records
			// the new state.
			stand();
			seated = !seated;
			if (seated)
			{
				Debug.Log("seated");
			}
			if (!seated)
			{
				Debug.Log("not seated");
			}
		}
	}
	public virtual void sit()
	{
		if (!seated)
		{
			// Captured at each sit, so standing returns the player to where they sat down from
			// rather than to a fixed spot.
			standingposition = GameObject.Find("player").transform.position;
			standingheight = GameObject.Find("player/Main Camera").transform.position.y;
			GameObject.Find("player").transform.position = seatedposition;
			((CharacterMotor) GameObject.Find("player").GetComponent(typeof(CharacterMotor))).canControl = false;
			Vector3 cameraposition = GameObject.Find("player/Main Camera").transform.position;
			// Only the camera's height changes; its x and z keep their current values.
			cameraposition.y = seatedheight;
			GameObject.Find("player/Main Camera").transform.position = cameraposition;
		}
	}
	public virtual void stand()
	{
		if (seated)
		{
			GameObject.Find("player").transform.position = standingposition;
			((CharacterMotor) GameObject.Find("player").GetComponent(typeof(CharacterMotor))).canControl = true;
			Vector3 cameraposition = GameObject.Find("player/Main Camera").transform.position;
			cameraposition.y = standingheight;
			GameObject.Find("player/Main Camera").transform.position = cameraposition;
		}
	}
	public virtual void Main()
	{
	}
}
