/*
 * Toggles a drawer open or shut when the player, standing inside the trigger, presses either
 * Control key or Fire3, and plays the matching animation.
 */
using UnityEngine;

[System.Serializable]
public class OpenDrawer : MonoBehaviour
{
	public bool draweropen;
	/// <summary>
	/// Kept true by OnTriggerStay and cleared by OnTriggerExit, so input only counts while the
	/// player is inside the trigger.
	/// </summary>
	public bool neardrawer;
	public virtual void OnTriggerStay(Collider player)
	{
		if (player.gameObject.name == "player")
		{
			neardrawer = true;
		}
	}
	public virtual void OnTriggerExit(Collider player)
	{
		if (player.gameObject.name == "player")
		{
			neardrawer = false;
		}
	}
	public virtual void Update()
	{
		if (neardrawer)
		{
			if (Input.GetKeyDown(KeyCode.LeftControl) || Input.GetKeyDown(KeyCode.RightControl) || Input.GetButtonDown("Fire3"))
			{
				// Flipped before the two checks below, so exactly one branch runs for each press.
				draweropen = !draweropen;
				if (draweropen)
				{
					Debug.Log("ungh");
					animation.Play("opendrawer");
				}
				if (!draweropen)
				{
					Debug.Log("unghivecum");
					animation.Play("closedrawer");
				}
			}
		}
	}
	public virtual void Main()
	{
	}
	public OpenDrawer()
	{
	}
}
