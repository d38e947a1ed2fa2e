/*
 * Pushes a rocket upward with the same logic as PlayLaunchSFX but without effects. While
 * launchsequence is true, each FixedUpdate starts a coroutine that adds the push after waitingtime
 * seconds, and holding L adds it at once on every physics step.
 */
using UnityEngine;

[System.Serializable]
public class Rememberlaunch : MonoBehaviour
{
	public float force = 1f;
	public float waitingtime = 20f;
	public bool launchsequence;
	public virtual void FixedUpdate()
	{
		if (launchsequence)
		{
			StartCoroutine_Auto(launch());
		}
		if (Input.GetKey("l"))
		{
			launchnow();
		}
	}
	public virtual System.Collections.IEnumerator launch()
	{
		yield return new WaitForSeconds(waitingtime * 1);
		rigidbody.AddForce(transform.up * force * Time.deltaTime, ForceMode.Acceleration);
	}
	public virtual void launchnow()
	{
		rigidbody.AddForce(transform.up * force * Time.deltaTime, ForceMode.Acceleration);
	}
	public virtual void Main()
	{
	}
}
