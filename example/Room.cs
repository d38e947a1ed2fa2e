/*
 * Builds the room's objects and wires the game scripts to them, exposing each piece in a read-only
 * field for Program to drive and inspect. The constructor only sets state; the scripts first run
 * when Program calls Engine.Frame. Objects are linked in three ways. Some are direct field
 * references, such as swap to comets and lockin. Some go by tag, as LockIn finds every
 * doorlock-tagged object. The rest go by name or path, which Program uses with GameObject.Find.
 */
using UnityEngine;

/// <summary>
/// One room built in code as its scene holds it: the radio that starts the launch, the countdown,
/// the comets and the lock-in, and the door that its button opens while the lock is green.
/// Clips and textures are blank placeholders with names.
/// </summary>
public class Room
{
	public readonly GameObject player, radio, rocketone, rocket, door, doorbutton;
	public readonly AudioSource untuned, tuned;
	public readonly RememberSwapAudioOnK swap;
	public readonly PlayLaunchSFX launchsfx;
	public readonly Rememberlaunch launch;
	public readonly ChangeColor doorlock;
	public readonly TestButtonTextMesh countdown;
	public readonly InstComet comets;
	public readonly LockIn lockin;
	public readonly RememberPressButton button;

	public Room()
	{
		// Zone gives the player and the door button the Collider that Engine looks up for trigger
		// contacts and hands to the other side.
		player = Zone(new GameObject("player"));
		player.AddComponent<CharacterMotor>();

		radio = new GameObject("radio");
		radio.AddComponent<SphereCollider>();
		// The static source starts playing at build time and the music source does not; Program
		// reads untuned.isPlaying and the clips in tuned.played to see what tuning did.
		untuned = radio.AddComponent<AudioSource>();
		untuned.clip = Clip("static");
		untuned.Play();
		tuned = radio.AddComponent<AudioSource>();
		tuned.clip = Clip("music");
		swap = radio.AddComponent<RememberSwapAudioOnK>();
		GameObject dial = new GameObject("dial");
		dial.AddComponent<Animation>();
		// Parenting makes the dial reachable as radio/dial, the path Program looks up.
		dial.transform.parent = radio.transform;

		rocketone = new GameObject("rocketone") { tag = "rocketone" };
		rocketone.AddComponent<Rigidbody>();
		rocketone.AddComponent<AudioSource>();
		launchsfx = rocketone.AddComponent<PlayLaunchSFX>();
		launchsfx.launchsound = Clip("launch");
		launchsfx.tickertimer = 20;
		launchsfx.force = 500;
		// Loose objects with no parent, found later by name alone.
		foreach (string name in new[] { "dustburst", "flameburst", "tickertape", "sparks" })
		{
			new GameObject(name).AddComponent<ParticleSystem>();
		}
		rocket = new GameObject("rocket") { tag = "rocket" };
		rocket.AddComponent<Rigidbody>();
		launch = rocket.AddComponent<Rememberlaunch>();
		launch.force = 500;

		// LockIn finds locks by this tag and calls changecolorback on their ChangeColor, so the
		// tag and the ChangeColor must sit on the same object.
		GameObject doorlight = new GameObject("doorlock") { tag = "doorlock" };
		// Red at the start; Program's Lock reports green only for exact Color.green.
		doorlight.AddComponent<Light>().color = Color.red;
		doorlock = doorlight.AddComponent<ChangeColor>();

		GameObject text = new GameObject("text");
		countdown = text.AddComponent<TestButtonTextMesh>();
		countdown.textMesh = text.AddComponent<TextMesh>();
		// While disabled, it is never started and gets no Update until something enables it.
		countdown.enabled = false;

		// A template only: InstComet clones it at cometmaker's position, (0, 50, 0). With 3 comets
		// and 15 s each, they appear 15, 30 and 45 s after its coroutine starts.
		GameObject comet = new GameObject("comet");
		GameObject sky = new GameObject("cometmaker");
		sky.transform.position = new Vector3(0, 50, 0);
		comets = sky.AddComponent<InstComet>();
		comets.comet = comet;
		comets.numberofcomets = 3;
		comets.waitingtime = 15;
		lockin = new GameObject("lockin").AddComponent<LockIn>();
		// Sixty seconds after waitandactivatelockin starts, it calls changecolorback on every
		// doorlock-tagged object.
		lockin.waitingtime = 60;
		swap.cometmaker = comets;
		swap.lockin = lockin;

		door = new GameObject("door");
		door.AddComponent<Animation>();
		doorbutton = Zone(new GameObject("doorbutton"));
		doorbutton.AddComponent<Animation>();
		doorbutton.AddComponent<AudioSource>();
		button = doorbutton.AddComponent<RememberPressButton>();
		button.click = Clip("click");
		button.uhuh = Clip("uhuh");
	}

	/// <summary>
	/// Adds the Collider whose enabled flag Engine's Touching reads, so any object passed to
	/// Engine.Enter needs one.
	/// </summary>
	static GameObject Zone(GameObject g)
	{
		g.AddComponent<Collider>();
		return g;
	}

	static AudioClip Clip(string name)
	{
		// Only the name is set, which is what Played prints.
		return new AudioClip { name = name };
	}
}
