// Stand-in for the Unity engine's object model: Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform and coroutines, with only the members that the game's scripts call.
// Engine (Engine.cs) runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// Every GameObject adds itself to Engine.objects when built and keeps its Transform as
	/// component 0, and the Find and FindObjectsOfType lookups scan those lists, passing over
	/// inactive objects, while coroutines are stepped from Engine.Frame.
	/// </summary>
	public class Object
	{
		internal bool destroyed;
		string objectName;

		public virtual string name
		{
			get { return objectName; }
			set { objectName = value; }
		}

		/// <summary>False for null and, as in Unity, for an object that has been destroyed.</summary>
		public static implicit operator bool(Object o)
		{
			return o != null && !o.destroyed;
		}

		/// <summary>Copies a GameObject and its components' field values; the copy wakes next frame.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject(source.name + "(Clone)");
			copy.tag = source.tag;
			copy.SetActive(source.activeSelf);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			// Only the components are copied, so the source's children are not cloned, unlike
			// Unity, which copies the whole hierarchy; Unity also runs the clone's Awake inside
			// Instantiate rather than on the next frame.
			foreach (Component component in source.components.Skip(1))
			{
				copy.Attach((Component)component.MemberwiseClone());
			}
			return copy;
		}

		/// <summary>At once; a GameObject goes with its children and components.</summary>
		public static void Destroy(Object o)
		{
			// Unity defers Destroy to the end of the frame, but here the object and its children
			// leave the scene before the call returns, so later lines in the same frame already
			// find them gone.
			if (o is GameObject gameObject)
			{
				foreach (Transform child in gameObject.transform.children.ToList())
				{
					Destroy(child.gameObject);
				}
				gameObject.transform.parent = null;
				gameObject.components.ForEach(c => c.destroyed = true);
				Engine.objects.Remove(gameObject);
			}
			else if (o is Component component)
			{
				component.gameObject.components.Remove(component);
			}
			if (o != null)
			{
				o.destroyed = true;
			}
		}

		public static void DestroyObject(Object o)
		{
			Destroy(o);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			((GameObject)target).kept = true;
		}

		/// <summary>Every component of that type on an active object, in an array of that type.</summary>
		public static Object[] FindObjectsOfType(Type type)
		{
			Component[] found = Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).Where(type.IsInstanceOfType).ToArray();
			Array result = Array.CreateInstance(type, found.Length);
			Array.Copy(found, result, found.Length);
			return (Object[])result;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool kept;
		public string tag = "Untagged";

		/// <summary>Joins the scene at once, with a Transform.</summary>
		public GameObject(string name)
		{
			this.name = name;
			Attach(new Transform());
			Engine.objects.Add(this);
		}

		public bool activeSelf { get; private set; } = true;

		public bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public AudioSource audio { get { return Get<AudioSource>(); } }
		public Light light { get { return Get<Light>(); } }
		public Renderer renderer { get { return Get<Renderer>(); } }
		public Rigidbody rigidbody { get { return Get<Rigidbody>(); } }
		public Animation animation { get { return Get<Animation>(); } }
		public Camera camera { get { return Get<Camera>(); } }
		public ParticleSystem particleSystem { get { return Get<ParticleSystem>(); } }

		public void SetActive(bool value)
		{
			// Unlike Unity, no OnEnable or OnDisable is sent, and coroutines already running carry
			// on while the object is inactive.
			activeSelf = value;
		}

		/// <summary>The host's way in; the component wakes at the start of the next frame.</summary>
		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			Attach(component);
			return component;
		}

		internal void Attach(Component component)
		{
			component.gameObject = this;
			component.destroyed = false;
			components.Add(component);
			if (component is MonoBehaviour behaviour)
			{
				Engine.Added(behaviour);
			}
		}

		public Component GetComponent(Type type)
		{
			return components.FirstOrDefault(type.IsInstanceOfType);
		}

		public Component GetComponent(string type)
		{
			return components.FirstOrDefault(c => c.GetType().Name == type);
		}

		public Component[] GetComponents(Type type)
		{
			return components.Where(type.IsInstanceOfType).ToArray();
		}

		T Get<T>() where T : Component
		{
			return (T)GetComponent(typeof(T));
		}

		/// <summary>An active object by name; "radio/dial" walks down through children.</summary>
		public static GameObject Find(string path)
		{
			string[] names = path.Split('/');
			GameObject found = Engine.objects.FirstOrDefault(g => g.name == names[0] && g.activeInHierarchy);
			foreach (string name in names.Skip(1))
			{
				found = found?.transform.children.Select(t => t.gameObject).FirstOrDefault(g => g.name == name && g.activeInHierarchy);
			}
			return found;
		}

		public static GameObject FindWithTag(string tag)
		{
			return FindGameObjectsWithTag(tag).FirstOrDefault();
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Engine.objects.Where(g => g.tag == tag && g.activeInHierarchy).ToArray();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public Transform transform { get { return gameObject.transform; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public Light light { get { return gameObject.light; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Animation animation { get { return gameObject.animation; } }
		public Camera camera { get { return gameObject.camera; } }
		public ParticleSystem particleSystem { get { return gameObject.particleSystem; } }

		public Component GetComponent(Type type)
		{
			return gameObject.GetComponent(type);
		}

		public Component GetComponent(string type)
		{
			return gameObject.GetComponent(type);
		}

		public Component[] GetComponents(Type type)
		{
			return gameObject.GetComponents(type);
		}
	}

	/// <summary>Position is the parent's plus localPosition; the parent's rotation is not applied.</summary>
	public sealed class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;
		public Vector3 localPosition;
		public Quaternion rotation = Quaternion.identity;

		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		/// <summary>Setting it keeps the world position, as Unity does.</summary>
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 kept = position;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = kept;
			}
		}

		public Transform root { get { return parent == null ? this : parent.root; } }

		public Vector3 up { get { return rotation * Vector3.up; } }

		public void DetachChildren()
		{
			foreach (Transform child in children.ToList())
			{
				child.parent = null;
			}
		}
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// Toggling it sends no OnEnable or OnDisable, unlike Unity.
		/// </summary>
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine coroutine = new Coroutine(this, routine);
			Engine.coroutines.Add(coroutine);
			coroutine.Step();
			return coroutine;
		}

		public Coroutine StartCoroutine_Auto(IEnumerator routine)
		{
			return StartCoroutine(routine);
		}

		public void Invoke(string methodName, float time)
		{
			Engine.invokes.Add(new Engine.Invocation(this, methodName, time, 0));
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Engine.invokes.Add(new Engine.Invocation(this, methodName, time, repeatRate));
		}

		public void CancelInvoke(string methodName)
		{
			Engine.invokes.RemoveAll(i => i.owner == this && i.method == methodName);
		}
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	/// <summary>
	/// Runs one step at a time: after `yield return null` on the next frame, after WaitForSeconds(t)
	/// on the first frame at least t later, after a yielded Coroutine once that one has ended.
	/// </summary>
	public sealed class Coroutine
	{
		readonly MonoBehaviour owner;
		readonly IEnumerator routine;
		int frame;
		double wakeAt;
		Coroutine waitFor;
		internal bool done;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			this.owner = owner;
			this.routine = routine;
		}

		internal bool Due
		{
			get { return frame < Engine.frame && Engine.time >= wakeAt - 1e-6 && (waitFor == null || waitFor.done); }
		}

		internal void Step()
		{
			if (owner.destroyed || !routine.MoveNext())
			{
				done = true;
				return;
			}
			frame = Engine.frame;
			waitFor = routine.Current as Coroutine;
			WaitForSeconds wait = routine.Current as WaitForSeconds;
			wakeAt = wait == null ? 0 : Engine.time + wait.seconds;
		}
	}
}
