using System;
using UnityEngine;
using Xunit;

/// <summary>Scripts that run on their own or on a click: the lift, timed pushes, the intro, removal, the headset UI, flicker, cursor, sorting.</summary>
public class ObjectTests : Scene
{
	/// <summary>
	/// Disables the behaviour and returns it, so a component can be added, switched off and
	/// configured in one expression; the lift test starts these scripts disabled and expects the
	/// button press to set their effects going.
	/// </summary>
	static T Off<T>(T behaviour) where T : Behaviour
	{
		behaviour.enabled = false;
		return behaviour;
	}

	/// <summary>
	/// Makes a named object with a Rigidbody; frozen sets isKinematic, so the body stays put until
	/// something clears it, as the lift test later checks for every cube.
	/// </summary>
	static GameObject Body(string name, bool frozen = false)
	{
		GameObject g = new GameObject(name);
		g.AddComponent<Rigidbody>().isKinematic = frozen;
		return g;
	}

	/// <summary>
	/// Compares each axis to four decimal places, since velocities such as 0.08 come out of float
	/// arithmetic and need not match exactly.
	/// </summary>
	static void Near(Vector3 expected, Vector3 actual)
	{
		Assert.Equal(expected.x, actual.x, 4);
		Assert.Equal(expected.y, actual.y, 4);
		Assert.Equal(expected.z, actual.z, 4);
	}

	/// <summary>A frozen cube with the lift's scripts switched off, as the scene holds them.</summary>
	static GameObject Cube(string name, bool pushed)
	{
		GameObject cube = Body(name, true);
		Off(cube.AddComponent<unfreeze>());
		if (pushed)
		{
			// Pushed cubes carry a disabled door push of up 3 after timer 1, aimed at the cube
			// itself through px; Cube4 and Cube5 are built without one, which is why the test
			// later sees zero vertical velocity on them.
			door push = Off(cube.AddComponent<door>());
			push.px = cube;
			push.timer = 1;
			push.up = 3;
		}
		return cube;
	}

	[Fact]
	public void TheLiftButtonUnfreezesAndPushesTheCubesSwapsTheNoisesAndGivesControlBack()
	{
		// blue's renderer is asserted hidden right after the click, and its audio disabled one run
		// later.
		GameObject blue = new GameObject("blue");
		blue.AddComponent<Renderer>();
		blue.AddComponent<AudioSource>();
		GameObject glow = new GameObject("glow"), green = new GameObject("greenbutton");
		green.SetActive(false);
		GameObject lift = new GameObject("liftbutton");
		lift.AddComponent<AudioSource>();
		button press = lift.AddComponent<button>();
		press.click = Clip("click");
		press.glow = glow;
		press.greenbutton = green;
		// Four cubes are pushed and two are not; all six start frozen with their unfreeze scripts
		// off.
		GameObject[] cubes = { Cube("Cubedoor", true), Cube("Cube1", true), Cube("Cube2", true), Cube("Cube3", true), Cube("Cube4", false), Cube("Cube5", false) };
		cubes[0].AddComponent<AudioSource>();
		// Only Cubedoor gets the delayed swish, with timer 2, so its sound is expected after two
		// runs of 1, not one.
		NewBehaviourScript swish = Off(cubes[0].AddComponent<NewBehaviourScript>());
		swish.timer = 2;
		swish.doorswish = Clip("swish");
		GameObject noises = new GameObject("liftnoises");
		AudioSource hum = noises.AddComponent<AudioSource>(), moving = noises.AddComponent<AudioSource>();
		// hum starts playing so the swap can be seen: after the click, hum has stopped and moving
		// plays.
		hum.Play();
		Off(noises.AddComponent<swapaudio>());
		GameObject player = Body("player", true);
		player.AddComponent<CharacterMotor>().canControl = false;
		Off(player.AddComponent<unfreezecamera>());
		Off(player.AddComponent<door>()).px = player;
		Off(player.AddComponent<doortwo>()).door = player;
		GameObject piano = new GameObject("Piano");
		piano.AddComponent<AudioSource>().volume = 0.2f;
		Off(piano.AddComponent<turnitup>());
		Engine.Frame();

		// The click acts at once on blue, glow, green and the click sound; everything else needs
		// at least one more frame.
		Engine.Click(lift);
		Assert.False(blue.renderer.enabled);
		Assert.False(glow.activeSelf);
		Assert.True(green.activeSelf);
		Assert.Equal("click", lift.audio.played[0].name);
		// After one frame every cube is unfrozen, the noises are swapped, the piano is at volume 1
		// and the player has control again, but no cube push has fired yet because the push timers
		// are 1.
		Engine.Frame();
		Assert.All(cubes, c => Assert.False(c.rigidbody.isKinematic));
		Assert.False(hum.isPlaying);
		Assert.True(moving.isPlaying);
		Assert.Equal(1, piano.audio.volume);
		Assert.True(((CharacterMotor)player.GetComponent(typeof(CharacterMotor))).canControl);
		Assert.Equal(0, cubes[1].rigidbody.velocity.y);

		// At timer 1 the pushed cubes move upward while Cube4 stays still; the swish still waits
		// on its timer of 2, and the lift button object is destroyed, so it tests false.
		Engine.Run(1);
		Assert.True(cubes[0].rigidbody.velocity.y > 0);
		Assert.Equal(0, cubes[4].rigidbody.velocity.y);
		Assert.Empty(cubes[0].audio.played);
		Assert.False(blue.audio.enabled);
		Assert.False(lift);
		// The second run brings the swish and shows Cube3 has actually risen, not just gained
		// velocity.
		Engine.Run(1);
		Assert.Equal("swish", cubes[0].audio.played[0].name);
		Assert.True(cubes[3].transform.position.y > 0);
	}

	[Fact]
	public void EachTimedPushComesOnceAfterItsTimerAndOppositeFieldsCancel()
	{
		// Free bodies, not kinematic, so each push shows up in their velocity.
		GameObject a = Body("a"), b = Body("b"), c = Body("c");
		door first = a.AddComponent<door>();
		first.px = a;
		first.timer = 1;
		// up and down of 10 cancel, leaving right 4; the asserts show each unit becomes 0.02 of
		// velocity, so 4 gives 0.08 on x.
		first.up = 10;
		first.down = 10;
		first.right = 4;
		door2 second = b.AddComponent<door2>();
		second.door = b;
		second.timer = 1;
		// fore and aft of 3 cancel, and left 5 gives 5 × -0.02 = -0.1 on x.
		second.fore = 3;
		second.aft = 3;
		second.left = 5;
		doortwo third = c.AddComponent<doortwo>();
		third.door = c;
		// Timer 2 keeps c still when the others fire; its up 2 later gives 0.04 on y.
		third.timer = 2;
		third.up = 2;
		// After a run of 1 nothing has moved yet; one more frame is needed before the timer-1
		// pushes land.
		Engine.Run(1);
		Near(Vector3.zero, a.rigidbody.velocity);
		Engine.Frame();
		Near(new Vector3(0.08f, 0, 0), a.rigidbody.velocity);
		Near(new Vector3(-0.1f, 0, 0), b.rigidbody.velocity);
		Near(Vector3.zero, c.rigidbody.velocity);
		// a still reads 0.08 after another run, so its push was applied once and not on every
		// frame.
		Engine.Run(1);
		Near(new Vector3(0.08f, 0, 0), a.rigidbody.velocity);
		Near(new Vector3(0, 0.04f, 0), c.rigidbody.velocity);
	}

	[Fact]
	public void TheIntroDimsAndShowsTheSplashBeforePlayAndIsRemovedOnceThePlayStarted()
	{
		// The flag is static and outlives a single test, so it is cleared first.
		SetGameConditionToPlaying.gameconditionplaying = false;
		GameObject game = new GameObject("game");
		game.AddComponent<SetGameConditionToPlaying>();
		Light intro = Intro(out GUITexture splash);
		// Half a second in, the light is near 4 and the splash alpha near 0.25.
		Engine.Run(0.5f);
		Assert.InRange(intro.intensity, 3.5f, 4.5f);
		Assert.InRange(splash.color.a, 0.2f, 0.3f);
		// At 2.9 the game is not yet playing; by 3.1 it is, with the splash near half alpha, and
		// three more leave it almost clear.
		Engine.Run(2.4f);
		Assert.False(SetGameConditionToPlaying.gameconditionplaying);
		Engine.Run(0.2f);
		Assert.True(SetGameConditionToPlaying.gameconditionplaying);
		Assert.InRange(splash.color.a, 0.45f, 0.5f);
		Engine.Run(3);
		Assert.InRange(splash.color.a, 0, 0.05f);

		// After a level load the game object survives, while a fresh intro built now is removed
		// within one frame because play has already started.
		Application.LoadLevel("next");
		Engine.Frame();
		Assert.True(game);
		intro = Intro(out splash);
		Engine.Frame();
		Assert.False(intro);
		Assert.False(splash);
	}

	/// <summary>
	/// Builds the intro light with a FadeLightAtStart of timer 1 and a splash whose GenericFader
	/// points at its own GUITexture; the Light is added last and returned, the texture through out.
	/// </summary>
	static Light Intro(out GUITexture splash)
	{
		GameObject lamp = new GameObject("intro light");
		lamp.AddComponent<FadeLightAtStart>().timer = 1;
		GameObject screen = new GameObject("splash");
		splash = screen.AddComponent<GUITexture>();
		GenericFader fader = screen.AddComponent<GenericFader>();
		fader.timer = 1;
		fader.splash = splash;
		return lamp.AddComponent<Light>();
	}

	[Fact]
	public void TimedObjectsGoAfterTheirTimeOutAndMayLeaveTheirChildren()
	{
		GameObject whole = new GameObject("whole"), parted = new GameObject("parted");
		GameObject child = new GameObject("child"), kept = new GameObject("kept");
		child.transform.parent = whole.transform;
		kept.transform.parent = parted.transform;
		// whole keeps the default timeOut, which the asserts place between a run of 1 and one
		// frame after it.
		whole.AddComponent<TimedObjectDestructor>();
		TimedObjectDestructor detaching = parted.AddComponent<TimedObjectDestructor>();
		detaching.timeOut = 2;
		// With detachChildren, kept outlives parted, while child, not detached, goes together with
		// whole.
		detaching.detachChildren = true;
		Engine.Run(1);
		Assert.True(whole);
		Engine.Frame();
		Assert.False(whole);
		Assert.False(child);
		Engine.Run(1);
		Assert.False(parted);
		Assert.True(kept);
	}

	[Fact]
	public void TheHeadsetUiTogglesTheInstructionsZoomsAndRecentres()
	{
		GameObject instructions = new GameObject("instructions");
		instructions.AddComponent<Renderer>();
		GameObject left = new GameObject("left"), right = new GameObject("right"), rig = new GameObject("rig");
		// Both eyes start at 90; the left is set to 70 before the first update, and ui.normal
		// reads 70 from the left eye.
		left.AddComponent<Camera>().fieldOfView = 90;
		right.AddComponent<Camera>().fieldOfView = 90;
		rig.AddComponent<OVRManager>();
		UI ui = new GameObject("ui").AddComponent<UI>();
		ui.Instructions = instructions;
		ui.LeftEye = left;
		ui.RightEye = right;
		ui.CamController = rig;
		left.camera.fieldOfView = 70;
		Engine.Run(0.2f);
		Assert.Equal(70, ui.normal);

		// rightshift hides the instructions by setting alpha 0, and Fire2 brings alpha back to 1.
		Tap("rightshift");
		Assert.Equal(0, instructions.renderer.material.color.a);
		Tap("Fire2");
		Assert.Equal(1, instructions.renderer.material.color.a);

		// Holding Fire1 narrows both eyes below their start; after release both go to normal, 70,
		// so the right eye ends below its own starting 90.
		Engine.Press("Fire1");
		Engine.Run(0.5f);
		Assert.InRange(left.camera.fieldOfView, 40, 69);
		Assert.InRange(right.camera.fieldOfView, 40, 89);
		Engine.Release("Fire1");
		Engine.Frame();
		Assert.Equal(70, right.camera.fieldOfView);

		// Jump writes to the console, which the Scene base redirects into log.
		Tap("Jump");
		Assert.Contains("recentred", log.ToString());
	}

	[Fact]
	public void TheFlickerBlinksThenStaysShownAndLStartsItAgain()
	{
		GameObject sign = new GameObject("sign");
		sign.AddComponent<Renderer>();
		sign.AddComponent<WestHillFlicker>();
		// The renderer is off on the first frame and on again on the next, then stays shown with
		// alpha between 0.9 and 0.93 after 1.5.
		Engine.Frame();
		Assert.False(sign.renderer.enabled);
		Engine.Frame();
		Assert.True(sign.renderer.enabled);
		Engine.Run(1.5f);
		Assert.True(sign.renderer.enabled);
		Assert.InRange(sign.renderer.material.color.a, 0.9f, 0.93f);
		// Holding l restarts the blink, so the renderer goes off again.
		Engine.Press("l");
		Engine.Frame();
		Assert.False(sign.renderer.enabled);
	}

	[Fact]
	public void TheCursorIsLockedAtStartFreedByTabAndTheLockOutlastsALevelLoad()
	{
		GameObject cursor = new GameObject("cursor");
		cursor.AddComponent<cursorlock>();
		Engine.Frame();
		Assert.True(Screen.lockCursor);
		Assert.False(Screen.showCursor);
		// The cursor object survives the level load, and tab still frees the cursor afterwards.
		Application.LoadLevel("next");
		Engine.Frame();
		Assert.True(cursor);
		Tap("tab");
		Assert.False(Screen.lockCursor);
		Assert.True(Screen.showCursor);
	}

	[Fact]
	public void NameComparerSortsComponentsByTheirObjectsNames()
	{
		Component[] items = { new GameObject("c").transform, new GameObject("a").transform, new GameObject("b").transform };
		// NameComparer orders by each component's gameObject.name, so c, a, b come out a, b, c.
		Array.Sort(items, new NameComparer());
		Assert.Equal(new[] { "a", "b", "c" }, Array.ConvertAll(items, i => i.gameObject.name));
	}
}
