/*
 * Drives a rocket launch and its effects. While launchsequence is true, each FixedUpdate starts
 * three coroutines. After waitingtime one pushes the rigidbody upward and starts the dustburst and
 * flameburst particle systems, one second earlier another plays the launch sound, and after
 * tickertimer the third turns on emission for tickertape and sparks. Holding L applies the push
 * directly on every physics step.
 */
using UnityEngine;

[System.Serializable]
public class PlayLaunchSFX : MonoBehaviour
{
	public float force = 1f;
	public float waitingtime = 20f;
	public AudioClip launchsound;
	public bool launchsequence;
	public float tickertimer;
	public bool blowoff;
	public virtual void FixedUpdate()
	{
		if (launchsequence)
		{
			// Runs on every physics step while launchsequence stays true, so many overlapping
			// coroutines are started and each acts after its own delay.
			StartCoroutine_Auto(launch());
			StartCoroutine_Auto(playlaunchsound());
			StartCoroutine_Auto(playtickertape());
		}
		if (Input.GetKey("l"))
		{
			launchnow();
		}
	}
	public virtual void Update()
	{
		if (Input.GetKeyUp("l"))
		{
			audio.PlayOneShot(launchsound);
		}
	}
	public virtual System.Collections.IEnumerator launch()
	{
		yield return new WaitForSeconds(waitingtime * 1);
		rigidbody.AddForce(transform.up * force * Time.deltaTime, ForceMode.Acceleration);
		if (!GameObject.Find("dustburst").particleSystem.isPlaying && !blowoff)
		{
			GameObject.Find("dustburst").particleSystem.Play();
		}
		if (!GameObject.Find("flameburst").particleSystem.isPlaying && !blowoff)
		{
			GameObject.Find("flameburst").particleSystem.Play();
			// Set only when flameburst starts, so once it is set, later launch coroutines skip
			// both particle bursts.
			blowoff = true;
		}
	}
	public virtual void launchnow()
	{
		// Called from FixedUpdate, where Time.deltaTime is the fixed step: with force 1 and a 0.02
		// s step, each call adds an acceleration of 0.02 along transform.up.
		rigidbody.AddForce(transform.up * force * Time.deltaTime, ForceMode.Acceleration);
		if (!GameObject.Find("dustburst").particleSystem.isPlaying)
		{
			GameObject.Find("dustburst").particleSystem.Play();
		}
		if (!GameObject.Find("flameburst").particleSystem.isPlaying)
		{
			GameObject.Find("flameburst").particleSystem.Play();
		}
	}
	public virtual System.Collections.IEnumerator playlaunchsound()
	{
		// With the default waitingtime of 20 this fires at 19 s, one second before the push; the
		// isPlaying check keeps the many coroutines from stacking the sound.
		yield return new WaitForSeconds(waitingtime - 1);
		if (!audio.isPlaying)
		{
			audio.PlayOneShot(launchsound);
		}
	}
	public virtual System.Collections.IEnumerator playtickertape()
	{
		Debug.Log("tickertimerstarted");
		yield return new WaitForSeconds(tickertimer * 1);
		Debug.Log("tickertime");
		GameObject.Find("tickertape").particleSystem.enableEmission = true;
		GameObject.Find("sparks").particleSystem.enableEmission = true;
	}
	public virtual void Main()
	{
	}
}
