/*
 * A radio that starts the scene's main event once. Pressing Control or Fire3 in its trigger
 * switches playback from the first AudioSource to the second and disables the radio's sphere
 * collider. It then sets launchsequence on each rocket-tagged Rememberlaunch and on the rocketone
 * PlayLaunchSFX, turns the dial for nine seconds and calls changecolor on every doorlock. It also
 * enables the countdown text script and starts the comet and lock-in coroutines. The tuned flag
 * limits all of this to one run.
 */
using Boo.Lang.Runtime;
using UnityEngine;

[System.Serializable]
public class RememberSwapAudioOnK : MonoBehaviour
{
	public AudioSource audio1;
	public AudioSource audio2;
	public bool nearradio;
	public bool tuned;
	public InstComet cometmaker;
	public LockIn lockin;
	public virtual void Start()
	{
		Component[] sources = GetComponents(typeof(AudioSource));
		// Needs at least two AudioSource components on this object; they are taken in the order
		// GetComponents returns them, and with fewer the indexing throws.
		audio1 = (AudioSource) sources[0];
		audio2 = (AudioSource) sources[1];
	}
	public virtual void OnTriggerStay(Collider player)
	{
		if (player.gameObject.name == "player")
		{
			nearradio = true;
		}
	}
	public virtual void OnTriggerExit(Collider player)
	{
		if (player.gameObject.name == "player")
		{
			nearradio = false;
		}
	}
	public virtual void Update()
	{
		if (nearradio)
		{
			if (Input.GetKeyDown(KeyCode.LeftControl) || Input.GetKeyDown(KeyCode.RightControl) || Input.GetButtonDown("Fire3"))
			{
				tuneradio();
			}
		}
	}
	public virtual void switchlevels()
	{
		FindObjectsOfType(typeof(AudioSource));
	}
	public virtual void tuneradio()
	{
		if (!tuned)
		{
			audio2.Play();
			audio1.Stop();
			RuntimeServices.SetProperty(GameObject.Find("radio").GetComponent("SphereCollider"), "enabled", false);
			startlaunchsequence();
			StartCoroutine_Auto(turndial());
			unlockdoor();
			startcountdown();
			// Set only after the calls above, so if any of them throws, tuned stays false and a
			// later press runs the sequence again.
			tuned = true;
			StartCoroutine_Auto(cometmaker.waitandmakecomets());
			StartCoroutine_Auto(lockin.waitandactivatelockin());
		}
	}
	public virtual System.Collections.IEnumerator turndial()
	{
		GameObject.Find("radio/dial").GetComponent("Animation").animation.Play();
		yield return new WaitForSeconds(9);
		GameObject.Find("radio/dial").GetComponent("Animation").animation.Stop();
	}
	public virtual void startlaunchsequence()
	{
		GameObject[] tagged = GameObject.FindGameObjectsWithTag("rocket");
		foreach (GameObject rocket in tagged)
		{
			Component launchscript = rocket.GetComponent("Rememberlaunch");
			// Rockets without a Rememberlaunch component are skipped.
			if (launchscript != null)
			{
				RuntimeServices.SetProperty(launchscript, "launchsequence", true);
			}
		}
		// Only the single object tagged rocketone gets the PlayLaunchSFX flag, which drives the
		// sound and particle effects as well as the push.
		RuntimeServices.SetProperty(GameObject.FindWithTag("rocketone").GetComponent("PlayLaunchSFX"), "launchsequence", true);
	}
	public virtual void startcountdown()
	{
		RuntimeServices.SetProperty(GameObject.Find("text").GetComponent("TestButtonTextMesh"), "enabled", true);
	}
	public virtual void unlockdoor()
	{
		GameObject[] tagged = GameObject.FindGameObjectsWithTag("doorlock");
		foreach (GameObject doorlock in tagged)
		{
			ChangeColor lockcolor = (ChangeColor) doorlock.GetComponent(typeof(ChangeColor));
			lockcolor.changecolor();
		}
	}
	public virtual void Main()
	{
	}
}
