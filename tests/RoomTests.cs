/*
 * Runs the room's scripts together on a Room built fresh for each test. Tuning the radio inside
 * its trigger starts the launch, the countdown and the green door lock, and the tests follow the
 * rockets, countdown text, comets, lock-in and door button from there. Tune and PressButton put
 * the player in a trigger, wait one frame, then tap a key, so the scripts see the contact before
 * the key arrives. Tests shorten timings on the room's components before tuning.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The radio, the launch, the countdown, the comets, the lock-in and the door button, in the example's room.</summary>
public class RoomTests : Scene
{
	/// <summary>
	/// Built in the constructor, and xUnit constructs the class anew for each test, so no test sees
	/// another's changes.
	/// </summary>
	readonly Room room;

	public RoomTests()
	{
		room = new Room();
		Engine.Frame();
	}

	void Tune()
	{
		// Contact with the radio comes first; the first test shows a control tap without it leaves
		// the radio untuned.
		Engine.Enter(room.player, room.radio);
		Engine.Frame();
		Tap("leftcontrol");
	}

	void PressButton(string key)
	{
		// The run after the tap gives the button's delayed reactions time to play out.
		Engine.Enter(room.player, room.doorbutton);
		Engine.Frame();
		Tap(key);
		Engine.Run(1);
	}

	[Fact]
	public void TuningTheRadioSwapsItsSoundsAndStartsTheLaunchOnce()
	{
		Tap("leftcontrol");
		Assert.False(room.swap.tuned);

		Tune();
		Assert.True(room.tuned.isPlaying);
		Assert.False(room.untuned.isPlaying);
		// After tuning, the radio's collider is off, and a later Fire3 tap adds no second tuned
		// sound.
		Assert.False(((Collider)room.radio.GetComponent(typeof(Collider))).enabled);
		Assert.True(room.launch.launchsequence);
		Assert.True(room.launchsfx.launchsequence);
		Assert.True(GameObject.Find("radio/dial").animation.isPlaying);
		// Tuning turns the door lock green, which the door button needs before it will open.
		Assert.Equal(Color.green, room.doorlock.light.color);
		Assert.True(room.countdown.enabled);

		Engine.Run(9);
		Assert.False(GameObject.Find("radio/dial").animation.isPlaying);
		Tap("Fire3");
		Assert.Single(room.tuned.played);
	}

	[Fact]
	public void TheDoorButtonRefusesUntilTheLockIsGreenThenOpensTheDoorOnce()
	{
		// Before tuning the button only plays uhuh.
		Engine.Click(room.doorbutton);
		Assert.Equal("uhuh", room.doorbutton.audio.played.Single().name);

		Tune();
		// After tuning, Fire3 at the button plays click, opens the door and clears the lock's
		// green; a later leftcontrol tap leaves the sound count at two, uhuh and click.
		PressButton("Fire3");
		Assert.Equal("click", room.doorbutton.audio.played.Last().name);
		Assert.Equal("remeberopendoor", room.door.animation.lastPlayed);
		Assert.False(room.doorlock.green);

		Tap("leftcontrol");
		Engine.Run(1);
		Assert.Equal(2, room.doorbutton.audio.played.Count);
	}

	[Fact]
	public void TheRocketsLaunchAfterTheirWaitWithTheSoundASecondBefore()
	{
		// With tickertimer 5, the tickertape is still off at 4.9 and the sparks emit by 5.1.
		room.launchsfx.tickertimer = 5;
		Tune();
		Engine.Run(4.9f);
		Assert.False(GameObject.Find("tickertape").particleSystem.enableEmission);
		Engine.Run(0.2f);
		Assert.True(GameObject.Find("sparks").particleSystem.enableEmission);

		// In total time: no launch sound at 18.9, one at 19.1 with the rocket still on the ground,
		// and by 20.6 both rockets are up and both bursts play.
		Engine.Run(13.8f);
		Assert.Empty(room.rocketone.audio.played);
		Engine.Run(0.2f);
		Assert.Single(room.rocketone.audio.played);
		Assert.Equal(0, room.rocket.transform.position.y);
		Assert.False(GameObject.Find("dustburst").particleSystem.isPlaying);

		Engine.Run(1.5f);
		Assert.Single(room.rocketone.audio.played);
		Assert.True(room.rocket.transform.position.y > 0);
		Assert.True(room.rocketone.transform.position.y > 0);
		Assert.True(GameObject.Find("dustburst").particleSystem.isPlaying);
		Assert.True(GameObject.Find("flameburst").particleSystem.isPlaying);
		Assert.True(room.launchsfx.blowoff);
	}

	[Fact]
	public void HoldingLPushesTheRocketsAtOnceAndReleasingItPlaysTheSound()
	{
		// l pushes both rockets and the flames on the press frame, but the launch sound waits for
		// the release.
		Engine.Press("l");
		Engine.Frame();
		Assert.True(room.rocket.rigidbody.velocity.y > 0);
		Assert.True(room.rocketone.rigidbody.velocity.y > 0);
		Assert.True(GameObject.Find("flameburst").particleSystem.isPlaying);
		Assert.Empty(room.rocketone.audio.played);
		Engine.Release("l");
		Engine.Frame();
		Assert.Equal("launch", room.rocketone.audio.played.Single().name);
	}

	[Fact]
	public void TheCountdownCountsToZeroThenScrollsLockdown()
	{
		// Setting seconds before enabling gives 3, then 2 after one, then 0 after three.
		room.countdown.seconds = 3;
		room.countdown.enabled = true;
		Engine.Frame();
		Assert.Equal("3", room.countdown.textMesh.text);
		Engine.Run(1);
		Assert.Equal("2", room.countdown.textMesh.text);
		Engine.Run(2);
		Assert.Equal("0", room.countdown.textMesh.text);

		// Each entry is the text after one more 0.3 of run, a window moving one character along
		// LOCKDOWN plus two spaces and wrapping back to LOCKD on the tenth step.
		string[] scroll = { "LOCKD", "OCKDO", "CKDOW", "KDOWN", "DOWN  ", "OWN  L", "WN  LO", "N  LOC", " LOCK", "LOCKD" };
		Engine.Frame();
		foreach (string frame in scroll)
		{
			Assert.Equal(frame, room.countdown.textMesh.text);
			Engine.Run(0.3f);
		}
	}

	[Fact]
	public void TuningMakesTheCometsAtTheMakerAndLaterLocksThePlayerIn()
	{
		// With waitingtime 1 there is one comet at (0, 50, 0) at 1.1 and three by 3.1, one per
		// second.
		room.comets.waitingtime = 1;
		room.lockin.waitingtime = 5;
		Tune();
		Engine.Run(1.1f);
		Transform[] made = Comets();
		Assert.Single(made);
		Assert.Equal(new Vector3(0, 50, 0), made[0].position);
		Engine.Run(2);
		Assert.Equal(3, Comets().Length);

		// With lockin waitingtime 5 the lock is still green at 4.8 and red at 5.0, and the button
		// then opens nothing.
		Engine.Run(1.7f);
		Assert.Equal(Color.green, room.doorlock.light.color);
		Engine.Run(0.2f);
		Assert.Equal(Color.red, room.doorlock.light.color);
		PressButton("leftcontrol");
		Assert.Null(room.door.animation.lastPlayed);
	}

	static Transform[] Comets()
	{
		// Only instantiated copies carry the name comet(Clone).
		return ((Transform[])Object.FindObjectsOfType(typeof(Transform))).Where(t => t.name == "comet(Clone)").ToArray();
	}
}
