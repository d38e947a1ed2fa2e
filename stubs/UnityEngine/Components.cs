// Stand-in for the Unity engine's built-in components and assets: plain state that the scripts
// read and set, and that a host reads back. Nothing is played, lit or drawn.
using System.Collections.Generic;

namespace UnityEngine
{
	public class AudioClip : Object { }

	public class Texture : Object { }

	public class Texture2D : Texture { }

	public class Material
	{
		public Color color = Color.white;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		/// <summary>Every clip that Play or PlayOneShot started, in order, for a host to read.</summary>
		public readonly List<AudioClip> played = new List<AudioClip>();

		public bool isPlaying { get; private set; }

		public void Play()
		{
			PlayOneShot(clip);
		}

		public void PlayOneShot(AudioClip clip)
		{
			played.Add(clip);
			isPlaying = true;
		}

		public void Stop()
		{
			isPlaying = false;
		}
	}

	public class Light : Behaviour
	{
		public Color color = Color.white;
		public float intensity = 1;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;
	}

	/// <summary>Unit mass and no gravity; a body that is not kinematic moves by its velocity each frame.</summary>
	public class Rigidbody : Component
	{
		public bool isKinematic;
		public Vector3 velocity;

		public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
		{
			if (!isKinematic)
			{
				velocity = velocity + force * Time.deltaTime;
			}
		}
	}

	public class ParticleSystem : Component
	{
		public bool enableEmission;

		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
		}
	}

	public class Animation : Behaviour
	{
		/// <summary>The name it was last asked to play; Play() leaves it as it was.</summary>
		public string lastPlayed;

		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
		}

		public void Play(string animation)
		{
			lastPlayed = animation;
			isPlaying = true;
		}

		public void Stop()
		{
			isPlaying = false;
		}
	}

	public class TextMesh : Component
	{
		public string text;
		public Color color = Color.white;
	}

	public class GUIText : Behaviour
	{
		public string text;
		public Color color = Color.white;
	}

	public class GUITexture : Behaviour
	{
		public Color color = Color.white;
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class SphereCollider : Collider { }
}
