/*
 * Runs one play-through of the room. Main redirects Console so every Debug.Log line lands in a
 * StringWriter, builds the Room, and then alternates Engine calls with Report. Those calls are
 * trigger contacts, key presses and runs of frames. Report prints a step title on the real
 * console, then the captured log lines grouped by text, then a summary of state read back through
 * Played, Lock and Burst. It then empties the log, so each step shows only its own lines. The step
 * order matters, because later steps read state that earlier ones left behind.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>
/// The start: builds the room, gives the player's input step by step on the engine stand-in, and
/// prints the scripts' Debug.Log lines (each line once, with its count) and what changed.
/// </summary>
public static class Program
{
	/// <summary>
	/// Captured when the class initialises, before Main swaps Console.Out, so Report still reaches
	/// the real console.
	/// </summary>
	static readonly TextWriter console = Console.Out;
	static readonly StringWriter log = new StringWriter();

	public static void Main()
	{
		// From here on, Console.WriteLine, and with it Debug.Log, writes into log, including
		// anything the scripts print while the room is built.
		Console.SetOut(log);
		Engine.Reset();
		Room room = new Room();
		// The first frame wakes every behaviour added while building and starts the enabled ones;
		// the countdown, disabled in Room, wakes but does not start.
		Engine.Frame();

		// Enter sends OnTriggerEnter to both objects at once and keeps the pair, so later frames
		// send OnTriggerStay.
		Engine.Enter(room.player, room.doorbutton);
		Press("leftcontrol");
		Report("1. Ctrl at the door button before the radio is tuned",
			"button played " + Played(room.doorbutton.audio) + "; door animation: " + (room.door.animation.lastPlayed ?? "none"));
		Engine.Exit(room.player, room.doorbutton);

		Engine.Enter(room.player, room.radio);
		Press("leftcontrol");
		Report("2. Ctrl in the radio's zone",
			"radio played " + Played(room.tuned) + ", static playing: " + room.untuned.isPlaying + "; dial turning: " + GameObject.Find("radio/dial").animation.isPlaying
			+ "; lock " + Lock(room) + "; countdown shows " + room.countdown.textMesh.text);

		// At 0.02 s a frame, 21 s is Math.Round(21 / 0.02) = 1050 frames.
		Engine.Run(21);
		Report("3. 21 seconds on",
			"rockets at height " + room.rocketone.transform.position.y.ToString("0.0") + " and " + room.rocket.transform.position.y.ToString("0.0")
			+ "; dustburst " + Burst("dustburst") + ", flameburst " + Burst("flameburst") + ", tickertape emitting: " + GameObject.Find("tickertape").particleSystem.enableEmission
			+ "; countdown shows " + room.countdown.textMesh.text);
		Engine.Exit(room.player, room.radio);

		Engine.Enter(room.player, room.doorbutton);
		Press("leftcontrol");
		Engine.Run(1);
		Report("4. Ctrl at the door button",
			"button played " + Played(room.doorbutton.audio) + "; door animation: " + (room.door.animation.lastPlayed ?? "none"));
		Engine.Exit(room.player, room.doorbutton);

		Engine.Run(40);
		Report("5. To the end of the countdown",
			"countdown shows " + room.countdown.textMesh.text + "; comets made: " + UnityEngine.Object.FindObjectsOfType(typeof(Transform)).Count(t => t.name == "comet(Clone)")
			+ "; lock " + Lock(room));
		// 0.3 s rounds to 15 frames.
		Engine.Run(0.3f);
		Report("   0.3 s later", "countdown shows " + room.countdown.textMesh.text);
	}

	/// <summary>A press of the key, a frame after the player's trigger contact began.</summary>
	static void Press(string key)
	{
		// The leading frame gives the new contact an OnTriggerStay before the key goes down.
		// GetKeyDown is true only in the frame after Press, because Frame clears the down set at
		// its end, and GetKeyUp is likewise true only in the frame after Release.
		Engine.Frame();
		Engine.Press(key);
		Engine.Frame();
		Engine.Release(key);
		Engine.Frame();
	}

	static void Report(string step, string changed)
	{
		console.WriteLine(step);
		// Lines are split on newlines and grouped by text in first-seen order; repeats collapse
		// whether adjacent or not, so three identical lines print once with (x3).
		foreach (IGrouping<string, string> line in log.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries).GroupBy(l => l))
		{
			console.WriteLine("   log: " + line.Key + (line.Count() > 1 ? " (x" + line.Count() + ")" : ""));
		}
		// Emptying the buffer lets the next Report show only the lines logged since this one.
		log.GetStringBuilder().Clear();
		console.WriteLine("   => " + changed);
	}

	static string Played(AudioSource source)
	{
		// The played list only grows, so a later report on the same source also names clips from
		// earlier steps.
		return source.played.Count == 0 ? "nothing" : string.Join(", ", source.played.Select(c => c.name));
	}

	static string Lock(Room room)
	{
		// Only an exact (0, 1, 0, 1) counts as green; any other colour is reported red.
		return room.doorlock.light.color.Equals(Color.green) ? "green" : "red";
	}

	static string Burst(string name)
	{
		// In this engine, isPlaying is only ever set by Play, so once a burst has played it stays
		// reported as playing.
		return GameObject.Find(name).particleSystem.isPlaying ? "playing" : "still";
	}
}
