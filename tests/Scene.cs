using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in's state is static, so the tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The host's part for each test: an empty scene, and objects built as a scene holds them.</summary>
public abstract class Scene
{
	protected readonly StringWriter log = new StringWriter();

	protected Scene()
	{
		Engine.Reset();
		Console.SetOut(log);
	}

	/// <summary>A named object with a Collider, so that it can take part in trigger contacts.</summary>
	protected static GameObject Obj(string name)
	{
		GameObject g = new GameObject(name);
		g.AddComponent<Collider>();
		return g;
	}

	protected static AudioClip Clip(string name)
	{
		return new AudioClip { name = name };
	}

	/// <summary>One press of a key or button, down on one frame (with that many physics steps) and up on the next.</summary>
	protected static void Tap(string key, int steps = 1)
	{
		Engine.Press(key);
		Engine.Frame(steps);
		Engine.Release(key);
		Engine.Frame();
	}
}
