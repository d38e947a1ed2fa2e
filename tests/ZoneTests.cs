/*
 * Puts the player into trigger zones and checks what each zone script does on enter, exit, keys or
 * clicks: fades of the tagged hangings, sounds, the drawer, camera switching, help texts, sitting
 * and the shimmer. The player is a collider object made in the constructor, fresh for each test.
 * Most tests enter a zone, run a frame so the script sees the contact, then tap or hold keys
 * through the Scene helpers. Several check that a second entry, or a press outside the zone,
 * changes nothing.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Trigger zones that the player walks into: fades, sounds, the drawer, cameras, help texts, the chair, the shimmer.</summary>
public class ZoneTests : Scene
{
	/// <summary>
	/// Made by Obj with a Collider, so Enter and Exit can pair it with each zone.
	/// </summary>
	readonly GameObject player;

	public ZoneTests()
	{
		player = Obj("player");
	}

	static GameObject Hanging(string tag)
	{
		// Tagged with its own name, hang or hang2 in the fade test, and given a Renderer whose
		// material alpha is asserted.
		GameObject g = new GameObject(tag) { tag = tag };
		g.AddComponent<Renderer>();
		return g;
	}

	[Fact]
	public void TheFadeZonesFadeTheHangingsOutOnceAndBackInOnlyAfterThat()
	{
		GameObject hang = Hanging("hang"), hang2 = Hanging("hang2");
		GameObject outzone = Obj("fadetrigger"), inzone = Obj("fadeinzone");
		outzone.AddComponent<AudioSource>();
		outzone.AddComponent<FadeTrigger>().fadein = Clip("out");
		inzone.AddComponent<AudioSource>();
		inzone.AddComponent<FadeInTrigger>().fadeout = Clip("in");
		Engine.Frame();

		// Entering the fade-in zone first does nothing; it plays no sound, since the hangings have
		// not faded out yet.
		Engine.Enter(player, inzone);
		Engine.Run(1);
		Assert.Empty(inzone.audio.played);
		Engine.Enter(player, outzone);
		Engine.Run(1);
		Assert.InRange(hang.renderer.material.color.a, 0, 0.05f);
		Assert.InRange(hang2.renderer.material.color.a, 0, 0.05f);
		// Leaving and entering the fade-out zone again adds no second sound.
		Engine.Exit(player, outzone);
		Engine.Enter(player, outzone);
		Assert.Single(outzone.audio.played);

		// Only now does the fade-in zone bring alpha back near 1 and play its sound, once.
		Engine.Enter(player, inzone);
		Engine.Run(1);
		Assert.InRange(hang.renderer.material.color.a, 0.95f, 1);
		Assert.InRange(hang2.renderer.material.color.a, 0.95f, 1);
		Assert.Single(inzone.audio.played);
	}

	[Fact]
	public void SoundsPlayOnTheirCues()
	{
		GameObject clickable = new GameObject("speaker");
		clickable.AddComponent<AudioSource>();
		clickable.AddComponent<GenericPlaySoundOnClick>().sound = Clip("ding");
		NewBehaviourScript delayed = clickable.AddComponent<NewBehaviourScript>();
		delayed.timer = 1;
		delayed.doorswish = Clip("swish");
		Engine.Frame();
		// The click plays ding at once; swish follows after its timer of 1.
		Engine.Click(clickable);
		Assert.Equal("ding", clickable.audio.played.Single().name);
		Engine.Run(1);
		Assert.Equal("swish", clickable.audio.played.Last().name);

		GameObject door = Obj("door");
		door.AddComponent<AudioSource>();
		door.AddComponent<Animation>();
		door.AddComponent<OpenDoorOnPush>().creak = Clip("creak");
		// Two entries start the door animation but play creak only once.
		Engine.Enter(player, door);
		Engine.Enter(player, door);
		Assert.True(door.animation.isPlaying);
		Assert.Single(door.audio.played);

		GameObject piano = Obj("piano");
		piano.AddComponent<AudioSource>();
		piano.AddComponent<PianoNote>().pianonote = Clip("note");
		Engine.Enter(player, piano);
		Engine.Frame();
		// Holding rightcontrol inside the zone keeps the note playing; release stops it, and a tap
		// after leaving plays nothing new.
		Engine.Press("rightcontrol");
		Engine.Run(0.5f);
		Assert.True(piano.audio.isPlaying);
		Engine.Release("rightcontrol");
		Engine.Frame();
		Assert.False(piano.audio.isPlaying);
		Engine.Exit(player, piano);
		Tap("rightcontrol");
		Assert.Single(piano.audio.played);
	}

	[Fact]
	public void PressesNearTheDrawerOpenAndCloseItInTurn()
	{
		GameObject drawer = Obj("drawer");
		drawer.AddComponent<Animation>();
		OpenDrawer open = drawer.AddComponent<OpenDrawer>();
		Engine.Frame();
		// A tap before entering plays no animation.
		Tap("leftcontrol");
		Assert.Null(drawer.animation.lastPlayed);

		Engine.Enter(player, drawer);
		Engine.Frame();
		Tap("leftcontrol");
		Assert.Equal("opendrawer", drawer.animation.lastPlayed);
		// Fire3 works like leftcontrol, and the presses alternate open and close; after leaving, a
		// tap leaves draweropen false.
		Tap("Fire3");
		Assert.Equal("closedrawer", drawer.animation.lastPlayed);
		Engine.Exit(player, drawer);
		Tap("leftcontrol");
		Assert.False(open.draweropen);
	}

	[Fact]
	public void OneAndTwoSwitchCamerasAnywhereKOnlyNearTheChairAndKLeavesBackToTheFirst()
	{
		Camera camera1 = new GameObject("camera1").AddComponent<Camera>(), camera2 = new GameObject("camera2").AddComponent<Camera>();
		GameObject chair = Obj("chair");
		HitKToInteract interact = chair.AddComponent<HitKToInteract>();
		interact.camera1 = camera1;
		interact.camera2 = camera2;
		// camera2 starts disabled; 1 and 2 switch from anywhere, while k does nothing away from
		// the chair.
		Engine.Frame();
		Assert.False(camera2.enabled);
		Tap("2");
		Assert.True(camera2.enabled && !camera1.enabled);
		Tap("1");
		Assert.True(camera1.enabled && !camera2.enabled);
		Tap("k");
		Assert.True(camera1.enabled);

		Engine.Enter(player, chair);
		Engine.Frame();
		Tap("k");
		Assert.True(camera2.enabled && !camera1.enabled);
		Engine.Exit(player, chair);

		// HitKToLeave answers k with no zone entry, going back to camera1.
		HitKToLeave leave = new GameObject("seat").AddComponent<HitKToLeave>();
		leave.camera1 = camera1;
		leave.camera2 = camera2;
		Tap("k");
		Assert.True(camera1.enabled && !camera2.enabled);
	}

	[Fact]
	public void TheHelpTextFadesInThenOutAndGoesEarlyOnKOrLeaving()
	{
		GameObject prefab = new GameObject("helptext");
		prefab.AddComponent<GUIText>();
		GameObject chair = Obj("chair");
		ProximityAlert alert = chair.AddComponent<ProximityAlert>();
		alert.ProximityText = prefab;
		alert.whattosay = "Sit down";
		// Entering makes one copy of the prefab with whattosay; at 0.3 it is nearly opaque, a
		// second entry adds no copy, and by 3.8 it is gone.
		Engine.Enter(player, chair);
		GUIText text = Texts().Single();
		Assert.Equal("Sit down", text.text);
		Engine.Run(0.3f);
		Assert.InRange(text.color.a, 0.9f, 1);
		Engine.Enter(player, chair);
		Assert.Single(Texts());
		Engine.Run(3.5f);
		Assert.Empty(Texts());

		Engine.Enter(player, chair);
		// Pressing k removes the text early, within 0.4, and so does leaving.
		Engine.Press("k");
		Engine.Frame();
		Engine.Release("k");
		Engine.Run(0.4f);
		Assert.Empty(Texts());

		Engine.Enter(player, chair);
		Engine.Exit(player, chair);
		Engine.Run(0.4f);
		Assert.Empty(Texts());
	}

	GUIText[] Texts()
	{
		// Only copies of the prefab have the name helptext(Clone).
		return ((GUIText[])Object.FindObjectsOfType(typeof(GUIText))).Where(t => t.name == "helptext(Clone)").ToArray();
	}

	[Fact]
	public void TheHeadsetHelpTextSitsOnItsTriggerAndTheChairTextGoesOnLeaving()
	{
		GameObject prefab = new GameObject("vrtext");
		prefab.AddComponent<TextMesh>();
		GameObject sign = Obj("sign");
		sign.transform.position = new Vector3(2, 1, 5);
		VRProximityAlert alert = sign.AddComponent<VRProximityAlert>();
		alert.HelpText = prefab;
		alert.whattosay = "Tune the radio";
		Engine.Enter(player, sign);
		// The copy is parented under the sign, so it is found by path, and it sits at the sign's
		// position.
		Transform text = GameObject.Find("sign/vrtext(Clone)").transform;
		Assert.Equal("Tune the radio", ((TextMesh)text.GetComponent(typeof(TextMesh))).text);
		Assert.Equal(sign.transform.position, text.position);
		Engine.Exit(player, sign);
		Engine.Run(0.4f);
		Assert.False(text);

		GameObject chair = Obj("chair");
		// SitOnChair's copy goes on exit at once, without any run.
		chair.AddComponent<SitOnChair>().ProximityText = prefab;
		Engine.Enter(player, chair);
		GameObject copy = GameObject.Find("vrtext(Clone)");
		Assert.True(copy);
		Engine.Exit(player, chair);
		Assert.False(copy);
	}

	[Fact]
	public void CtrlAtTheChairSeatsThePlayerAndAgainStandsThemBack()
	{
		CharacterMotor motor = player.AddComponent<CharacterMotor>();
		// The player starts at (4, 0, 4) with eyes 1.8 up; seated, the player moves to
		// seatedposition, the eyes go to world height 1 and control is off, and a second press
		// restores all three.
		player.transform.position = new Vector3(4, 0, 4);
		GameObject eyes = new GameObject("Main Camera");
		eyes.transform.parent = player.transform;
		eyes.transform.localPosition = new Vector3(0, 1.8f, 0);
		GameObject chair = Obj("chair");
		SitDown sit = chair.AddComponent<SitDown>();
		sit.seatedposition = new Vector3(1, 0, 2);
		sit.seatedheight = 1;
		Engine.Enter(player, chair);
		Engine.Frame();
		Tap("leftcontrol");
		Assert.Equal(new Vector3(1, 0, 2), player.transform.position);
		Assert.Equal(1, eyes.transform.position.y);
		Assert.False(motor.canControl);
		Tap("leftcontrol");
		Assert.Equal(new Vector3(4, 0, 4), player.transform.position);
		Assert.Equal(1.8f, eyes.transform.position.y);
		Assert.True(motor.canControl);

		// A press on a frame with two physics steps, then one on a frame with none, count once each.
		Tap("leftcontrol", 2);
		Assert.True(sit.seated);
		Tap("leftcontrol", 0);
		Assert.False(sit.seated);
	}

	[Fact]
	public void TheShimmerPlaysItsSoundAndFadesOutNearlyClear()
	{
		GameObject shimmer = Obj("shimmer");
		shimmer.AddComponent<Renderer>();
		shimmer.AddComponent<AudioSource>();
		shimmer.AddComponent<ShimmerCollide>().electricalsound = Clip("zap");
		// Contact plays zap once; alpha drops to between 0.05 and 0.2 in 0.1 and is still above
		// 0.01 after 1.1.
		Engine.Enter(player, shimmer);
		Assert.Single(shimmer.audio.played);
		Engine.Run(0.1f);
		Assert.InRange(shimmer.renderer.material.color.a, 0.05f, 0.2f);
		Engine.Run(1);
		Assert.InRange(shimmer.renderer.material.color.a, 0.01f, 0.05f);
	}
}
