// Stand-in for the Unity engine's player loop and its static services (Time, Input, Application,
// Screen, GUI, Debug). Engine is the host side, the stand-in's own: it clears the scene, runs
// frames, and gives the player's input, trigger contacts and clicks.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal sealed class Invocation
		{
			internal readonly MonoBehaviour owner;
			internal readonly string method;
			internal readonly float rate;
			internal double at;

			internal Invocation(MonoBehaviour owner, string method, float time, float rate)
			{
				this.owner = owner;
				this.method = method;
				this.rate = rate;
				at = Engine.time + time;
			}
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		static readonly List<MonoBehaviour> toAwake = new List<MonoBehaviour>();
		static readonly List<GameObject[]> contacts = new List<GameObject[]>();
		static readonly HashSet<string> held = new HashSet<string>(), down = new HashSet<string>(), up = new HashSet<string>();
		static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
		internal static int frame;
		internal static double time;
		internal static string levelToLoad;

		/// <summary>The boxes that OnGUI drew this frame: the rect as it lands on screen, and its texture.</summary>
		public static readonly List<(Rect rect, Texture texture)> boxes = new List<(Rect, Texture)>();

		/// <summary>An empty scene at time 0 with no input; the scripts' own static fields stay.</summary>
		public static void Reset()
		{
			objects.Clear();
			coroutines.Clear();
			invokes.Clear();
			toAwake.Clear();
			contacts.Clear();
			held.Clear();
			down.Clear();
			up.Clear();
			boxes.Clear();
			frame = 0;
			time = 0;
			levelToLoad = null;
			Application.loadedLevelName = "";
			Screen.width = 1024;
			Screen.height = 768;
			Screen.lockCursor = false;
			Screen.showCursor = true;
			GUI.matrix = Matrix4x4.identity;
			GUI.depth = 0;
		}

		/// <summary>One frame of Time.deltaTime: Awake, Start, FixedUpdate, motion, OnTriggerStay,
		/// Update, due coroutines and invokes, OnGUI, then a pending level load.</summary>
		public static void Frame()
		{
			Frame(1);
		}

		/// <summary>A frame with this many physics steps (FixedUpdate, motion, OnTriggerStay), as a
		/// frame that renders slower or faster than the fixed step has several or none.</summary>
		public static void Frame(int steps)
		{
			frame++;
			time = frame * (double)Time.deltaTime;
			toAwake.RemoveAll(b => b.destroyed);
			foreach (MonoBehaviour b in toAwake.Where(b => b.gameObject.activeInHierarchy).ToList())
			{
				toAwake.Remove(b);
				b.awoken = true;
				Send(b, "Awake");
			}
			foreach (MonoBehaviour b in Live().Where(b => b.awoken && b.enabled && !b.started))
			{
				b.started = true;
				Send(b, "Start");
			}
			for (int step = 0; step < steps; step++)
			{
				Each("FixedUpdate");
				foreach (Rigidbody body in objects.Where(g => g.activeInHierarchy).Select(g => g.rigidbody).Where(r => r && !r.isKinematic))
				{
					body.transform.position = body.transform.position + body.velocity * Time.deltaTime;
				}
				foreach (GameObject[] pair in contacts.ToList().Where(p => Touching(p[0]) && Touching(p[1])))
				{
					Touch(pair[0], pair[1], "OnTriggerStay");
				}
			}
			Each("Update");
			foreach (Coroutine coroutine in coroutines.ToList().Where(c => !c.done && c.Due))
			{
				coroutine.Step();
			}
			coroutines.RemoveAll(c => c.done);
			foreach (Invocation call in invokes.ToList().Where(i => time >= i.at - 1e-6))
			{
				if (!invokes.Contains(call) || call.owner.destroyed)
				{
					invokes.Remove(call);
					continue;
				}
				if (call.rate > 0)
				{
					call.at += call.rate;
				}
				else
				{
					invokes.Remove(call);
				}
				Send(call.owner, call.method);
			}
			boxes.Clear();
			foreach (MonoBehaviour b in Live().Where(Running))
			{
				GUI.matrix = Matrix4x4.identity;
				Send(b, "OnGUI");
			}
			if (levelToLoad != null)
			{
				objects.Where(g => !g.transform.root.gameObject.kept).ToList().ForEach(Object.Destroy);
				Application.loadedLevelName = levelToLoad;
				levelToLoad = null;
			}
			down.Clear();
			up.Clear();
		}

		public static void Run(float seconds)
		{
			for (int i = (int)Math.Round(seconds / Time.deltaTime); i > 0; i--)
			{
				Frame();
			}
		}

		/// <summary>A key or button by name ("k", "leftcontrol", "Fire3"): held until released.</summary>
		public static void Press(string key)
		{
			if (held.Add(Key(key)))
			{
				down.Add(Key(key));
			}
		}

		public static void Release(string key)
		{
			if (held.Remove(Key(key)))
			{
				up.Add(Key(key));
			}
		}

		/// <summary>A trigger contact: OnTriggerEnter now, then OnTriggerStay each frame while both
		/// colliders are enabled; each side is given the other's Collider.</summary>
		public static void Enter(GameObject a, GameObject b)
		{
			contacts.Add(new[] { a, b });
			Touch(a, b, "OnTriggerEnter");
		}

		public static void Exit(GameObject a, GameObject b)
		{
			contacts.RemoveAll(p => p[0] == a && p[1] == b);
			Touch(a, b, "OnTriggerExit");
		}

		public static void Click(GameObject target)
		{
			SendAll(target, "OnMouseUp");
		}

		internal static void Added(MonoBehaviour behaviour)
		{
			behaviour.awoken = behaviour.started = false;
			toAwake.Add(behaviour);
		}

		internal static bool Held(string key) { return held.Contains(Key(key)); }
		internal static bool Down(string key) { return down.Contains(Key(key)); }
		internal static bool Up(string key) { return up.Contains(Key(key)); }

		static string Key(string key)
		{
			return key.ToLowerInvariant();
		}

		static List<MonoBehaviour> Live()
		{
			return objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
		}

		static bool Running(MonoBehaviour b)
		{
			return !b.destroyed && b.enabled && b.started && b.gameObject.activeInHierarchy;
		}

		static void Each(string message)
		{
			foreach (MonoBehaviour b in Live())
			{
				if (Running(b))
				{
					Send(b, message);
				}
			}
		}

		static bool Touching(GameObject g)
		{
			return g && g.activeInHierarchy && ((Collider)g.GetComponent(typeof(Collider))).enabled;
		}

		static void Touch(GameObject a, GameObject b, string message)
		{
			SendAll(a, message, b.GetComponent(typeof(Collider)));
			SendAll(b, message, a.GetComponent(typeof(Collider)));
		}

		/// <summary>To every script on the object, enabled or not, as Unity sends trigger and mouse messages.</summary>
		static void SendAll(GameObject target, string message, params object[] args)
		{
			foreach (MonoBehaviour b in target.components.OfType<MonoBehaviour>().ToList())
			{
				if (!b.destroyed)
				{
					Send(b, message, args);
				}
			}
		}

		/// <summary>Calls the message by name whatever its access; one that returns IEnumerator runs as a coroutine.</summary>
		internal static void Send(MonoBehaviour b, string message, params object[] args)
		{
			if (!messages.TryGetValue((b.GetType(), message), out MethodInfo method))
			{
				for (Type t = b.GetType(); method == null && t != null; t = t.BaseType)
				{
					method = t.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly)
						.FirstOrDefault(m => m.Name == message && m.GetParameters().Length == args.Length);
				}
				messages[(b.GetType(), message)] = method;
			}
			if (method != null && method.Invoke(b, BindingFlags.DoNotWrapExceptions, null, args, null) is IEnumerator routine)
			{
				b.StartCoroutine(routine);
			}
		}
	}

	public static class Time
	{
		public static float deltaTime { get { return 0.02f; } }
		public static float time { get { return (float)Engine.time; } }
	}

	public static class Input
	{
		public static bool GetKey(string name) { return Engine.Held(name); }
		public static bool GetKey(KeyCode key) { return Engine.Held(key.ToString()); }
		public static bool GetKeyDown(string name) { return Engine.Down(name); }
		public static bool GetKeyDown(KeyCode key) { return Engine.Down(key.ToString()); }
		public static bool GetKeyUp(string name) { return Engine.Up(name); }
		public static bool GetKeyUp(KeyCode key) { return Engine.Up(key.ToString()); }
		public static bool GetButton(string name) { return Engine.Held(name); }
		public static bool GetButtonDown(string name) { return Engine.Down(name); }
		public static bool GetButtonUp(string name) { return Engine.Up(name); }
	}

	/// <summary>Loads are immediate: at the end of the frame that asked, every object not kept by
	/// DontDestroyOnLoad is destroyed. The host then builds the new level's objects.</summary>
	public static class Application
	{
		public static string loadedLevelName { get; internal set; } = "";
		public static bool isLoadingLevel { get { return false; } }

		public static void LoadLevel(string name)
		{
			Engine.levelToLoad = name;
		}
	}

	public static class Screen
	{
		public static int width = 1024;
		public static int height = 768;
		public static bool lockCursor;
		public static bool showCursor = true;
	}

	public static class GUI
	{
		public static Matrix4x4 matrix = Matrix4x4.identity;
		public static int depth;

		/// <summary>Kept in Engine.boxes for this frame, its rect taken through GUI.matrix.</summary>
		public static void Box(Rect position, Texture image)
		{
			Vector3 from = matrix.MultiplyPoint(new Vector3(position.x, position.y, 0));
			Vector3 to = matrix.MultiplyPoint(new Vector3(position.x + position.width, position.y + position.height, 0));
			Engine.boxes.Add((new Rect(from.x, from.y, to.x - from.x, to.y - from.y), image));
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}
}
