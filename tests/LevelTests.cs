/*
 * Drives the level-switching scripts frame by frame through Engine and checks what they leave
 * behind. That covers the boxes OnGUI drew in Engine.boxes, Application.loadedLevelName, the music
 * source, the player's position and the static counters. Each test builds its own player and zone
 * with Level, then starts a contact with Engine.Enter and presses keys. It then runs timed
 * stretches that fall either side of the expected moment of a fade or a load. Static fields such
 * as MovePlayerOnStart.beenaway survive Engine.Reset and are shared between tests, so a test that
 * checks one sets it first.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Portals, exits, the return to a level, and the loading screens they show.</summary>
public class LevelTests : Scene
{
	/// <summary>
	/// A fresh music source for each test, playing from the start, so a test can see the load stop
	/// it.
	/// </summary>
	readonly AudioSource music;

	public LevelTests()
	{
		music = new GameObject("music").AddComponent<AudioSource>();
		music.Play();
	}

	/// <summary>
	/// Builds a player at the given position and a zone holding the script under test.
	/// </summary>
	static (GameObject player, GameObject zone) Level<T>(Vector3 at) where T : Component, new()
	{
		GameObject player = Obj("player");
		player.transform.position = at;
		GameObject zone = Obj("zone");
		zone.AddComponent<T>();
		return (player, zone);
	}

	/// <summary>
	/// Exactly one box must have been drawn this frame. At 1024 by 768 and scale 1 it spans x from
	/// -4 to 1028 and reaches down to 772, four pixels past each checked edge. At scale 2 those
	/// edges are -8, 2056 and 1544. The top edge is not checked.
	/// </summary>
	static void AssertFullScreen(Texture texture, float scale)
	{
		(Rect rect, Texture drawn) = Engine.boxes.Single();
		Assert.Same(texture, drawn);
		Assert.Equal(-4 * scale, rect.x);
		Assert.Equal(1028 * scale, rect.x + rect.width);
		Assert.Equal(772 * scale, rect.y + rect.height);
	}

	/// <summary>Through the portal with K held for one frame; the load comes two seconds later.</summary>
	static KToSwitchLevels Depart(GameObject player, GameObject zone)
	{
		KToSwitchLevels portal = (KToSwitchLevels)zone.GetComponent(typeof(KToSwitchLevels));
		portal.leveltoload = "house";
		portal.Loading_Screen = new Texture2D();
		// The first frame runs Awake and Start before the contact begins; K is then held for
		// exactly the one frame that follows.
		Engine.Frame();
		Engine.Enter(player, zone);
		Engine.Press("k");
		Engine.Frame();
		Engine.Release("k");
		return portal;
	}

	[Fact]
	public void KAtThePortalSavesThePlayerShowsTheLoadingScreenThenStopsTheAudioAndLoads()
	{
		// Reset by hand, because the counter outlives Engine.Reset and earlier tests.
		MovePlayerOnStart.beenaway = 0;
		(GameObject player, GameObject zone) = Level<KToSwitchLevels>(new Vector3(3, 0, 4));
		KToSwitchLevels portal = Depart(player, zone);
		AssertFullScreen(portal.Loading_Screen, 1);
		// Saved from where the player stood at the moment of departure.
		Assert.Equal(new Vector3(3, 0, 4), KToSwitchLevels.playerPosition);

		// 1.9 s is 95 frames and 0.2 s another 10, so the checks fall either side of the
		// two-second mark.
		Engine.Run(1.9f);
		Assert.True(music.isPlaying);
		Assert.Equal("", Application.loadedLevelName);
		Engine.Run(0.2f);
		Assert.False(music.isPlaying);
		Assert.Equal("house", Application.loadedLevelName);
		Assert.Equal(1, MovePlayerOnStart.beenaway);
	}

	[Fact]
	public void KAtTheWayBackShowsTheLoadingScreenAndLoadsTwoSecondsLater()
	{
		MovePlayerOnStart.beenaway = 0;
		(GameObject player, GameObject zone) = Level<KToSwitchBackLevels>(Vector3.zero);
		KToSwitchBackLevels portal = (KToSwitchBackLevels)zone.GetComponent(typeof(KToSwitchBackLevels));
		portal.leveltoload = "overworld";
		// Pressed before any contact, the key must draw nothing.
		Tap("k");
		Assert.Empty(Engine.boxes);

		Engine.Enter(player, zone);
		// One frame of contact before the key goes down.
		Engine.Frame();
		Tap("k");
		Assert.Single(Engine.boxes);
		Engine.Run(1.9f);
		Assert.Equal("", Application.loadedLevelName);
		Engine.Run(0.2f);
		Assert.Equal("overworld", Application.loadedLevelName);
		Assert.Equal(1, MovePlayerOnStart.beenaway);
	}

	[Fact]
	public void CtrlAtTheExitFadesToBlackThenShowsTheLoadingScreenThenLoads()
	{
		MovePlayerOnStart.beenaway = 0;
		(GameObject player, GameObject zone) = Level<ReturnToOverWorld>(Vector3.zero);
		ReturnToOverWorld exit = (ReturnToOverWorld)zone.GetComponent(typeof(ReturnToOverWorld));
		exit.leveltoload = "overworld";
		exit.FadeOutLength = 1;
		exit.FadeToBlack = new GameObject("black");
		exit.FadeToBlack.AddComponent<Renderer>().material.color = new Color(0, 0, 0, 0);
		exit.Loading_Screen = new Texture2D();
		Engine.Enter(player, zone);
		Engine.Frame();
		Tap("Fire3");

		Engine.Run(0.5f);
		// With FadeOutLength 1, half a second in the alpha should be near 0.5; the range allows
		// for frame steps.
		Assert.InRange(exit.FadeToBlack.renderer.material.color.a, 0.4f, 0.6f);
		Assert.Empty(Engine.boxes);
		Engine.Run(0.5f);
		AssertFullScreen(exit.Loading_Screen, 1);
		Assert.True(music.isPlaying);
		Engine.Run(2);
		Assert.False(music.isPlaying);
		Assert.Equal("overworld", Application.loadedLevelName);
		Assert.Equal(1, MovePlayerOnStart.beenaway);
	}

	[Fact]
	public void TheLoadingScreenOfAnExitSpansTheWholeScreenAtAnySize()
	{
		// Double the default size, so the full-screen box is expected at scale 2.
		Screen.width = 2048;
		Screen.height = 1536;
		(GameObject player, GameObject zone) = Level<SwitchLevels>(Vector3.zero);
		SwitchLevels exit = (SwitchLevels)zone.GetComponent(typeof(SwitchLevels));
		exit.leveltoload = "interior";
		exit.FadeToBlack = new GameObject("black");
		exit.FadeToBlack.AddComponent<Renderer>();
		exit.Loading_Screen = new Texture2D();
		Engine.Enter(player, zone);
		Engine.Frame();
		Tap("rightcontrol");
		AssertFullScreen(exit.Loading_Screen, 2);
		Engine.Run(2);
		Assert.False(music.isPlaying);
		Assert.Equal("interior", Application.loadedLevelName);
	}

	[Fact]
	public void TheMasterSceneExitLoadsOnEntryAndItsStartPutsThePlayerBackWithoutLeavingAgain()
	{
		SwitchLevelsmasterscene.beenaway = false;
		(GameObject player, GameObject zone) = Level<SwitchLevelsmasterscene>(new Vector3(5, 0, 5));
		((SwitchLevelsmasterscene)zone.GetComponent(typeof(SwitchLevelsmasterscene))).leveltoload = "master";
		// With beenaway false, the first Start must leave the player where Level put them.
		Engine.Frame();
		Assert.Equal(new Vector3(5, 0, 5), player.transform.position);
		// A new position, to be carried across the load.
		player.transform.position = new Vector3(1, 2, 3);
		Engine.Enter(player, zone);
		Engine.Frame();
		Assert.Single(Engine.boxes);
		Engine.Run(2);
		Assert.Equal("master", Application.loadedLevelName);

		(player, zone) = Level<SwitchLevelsmasterscene>(Vector3.zero);
		((SwitchLevelsmasterscene)zone.GetComponent(typeof(SwitchLevelsmasterscene))).leveltoload = "other";
		// On the new level, Start puts the fresh player at the position saved on departure.
		Engine.Frame();
		Assert.Equal(new Vector3(1, 2, 3), player.transform.position);
		Engine.Enter(player, zone);
		// Staying in the zone for 2.1 s must not load again; leaving and re-entering does.
		Engine.Run(2.1f);
		Assert.Equal("master", Application.loadedLevelName);
		Engine.Exit(player, zone);
		Engine.Enter(player, zone);
		Engine.Run(2.1f);
		Assert.Equal("other", Application.loadedLevelName);
	}

	[Fact]
	public void ThePlayerStaysPutOnAFirstVisitAndStartsWhereTheyLeftAfterADeparture()
	{
		MovePlayerOnStart.beenaway = 0;
		(GameObject player, GameObject zone) = Level<KToSwitchLevels>(new Vector3(7, 0, 7));
		// With beenaway at 0, this Start must not move the player.
		player.AddComponent<MovePlayerOnStart>();
		Depart(player, zone);
		Assert.Equal(new Vector3(7, 0, 7), player.transform.position);
		Engine.Run(2);

		(player, _) = Level<MovePlayerOnStart>(Vector3.zero);
		Engine.Frame();
		Assert.Equal(new Vector3(7, 0, 7), player.transform.position);
	}

	[Fact]
	public void TheLoadingScreenDrawsItsTextureOnceNoLevelIsLoading()
	{
		// Reset by hand, since static state outlives earlier tests.
		LoadingScreen.loading_on = false;
		LoadingScreen screen = new GameObject("loading").AddComponent<LoadingScreen>();
		screen.Loading_Screen = new Texture2D();
		// Nothing is expected on the first frame; on the second, one box covers exactly the 1024
		// by 768 screen.
		Engine.Frame();
		Assert.Empty(Engine.boxes);
		Engine.Frame();
		(Rect rect, Texture texture) = Engine.boxes.Single();
		Assert.Same(screen.Loading_Screen, texture);
		Assert.Equal((0f, 0f, 1024f, 768f), (rect.x, rect.y, rect.width, rect.height));
	}
}
