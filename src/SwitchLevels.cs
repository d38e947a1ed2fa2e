/*
 * Moves the game to another level when the object named player is inside this trigger and presses
 * a Control key or Fire3. The press stores the player's position in a static field. A coroutine
 * chain then fades FadeToBlack in over FadeOutLength seconds and gathers every audio source. It
 * raises the static loading flags that make OnGUI draw the loading screen, waits two seconds,
 * stops that audio and loads leveltoload. The flags are static, so every instance shares them.
 */
using System;
using System.Collections;
using UnityEngine;
using Boo.Lang.Runtime;
[Serializable]
public class SwitchLevels : MonoBehaviour
{
	[NonSerialized]
	public static bool loading_on;
	
	[NonSerialized]
	public static bool clicked;
	
	public Texture2D Loading_Screen;
	
	public string leveltoload;
	
	public float originalWidth = 1024f;
	
	public float originalHeight = 768f;
	
	private Vector3 scale;
	
	public GameObject FadeToBlack;

	public float FadeOutLength;
	
	[NonSerialized]
	public static Vector3 playerPosition;
	
	private AudioSource[] allAudioSources;
	
	public bool nearexit;

	public SwitchLevels() : base()
	{
		originalWidth = 1024f;
		originalHeight = 768f;
	}

	public virtual void Start()
	{
		loading_on = false;
	}

	public virtual void OnTriggerStay(Collider player)
	{
		if (player.gameObject.name == "player")
		{
			nearexit = true;
		}
	}

	public virtual void OnTriggerExit(Collider player)
	{
		if (player.gameObject.name == "player")
		{
			nearexit = false;
		}
	}

	public virtual void Update()
	{
		if (nearexit)
		{
			if (Input.GetKeyDown(KeyCode.LeftControl) || Input.GetKeyDown(KeyCode.RightControl) || Input.GetButtonDown("Fire3"))
			{
				Saveplayervector();
				StartCoroutine_Auto(switchlevels());
			}
		}
	}

	public virtual IEnumerator switchlevels()
	{
		StartCoroutine_Auto(Fade(0, 1f, FadeOutLength));
		yield return new WaitForSeconds(FadeOutLength * 1f);
		allAudioSources = UnityEngine.Object.FindObjectsOfType(typeof(AudioSource)) as AudioSource[];
		loading_on = true;
		clicked = true;
		StartCoroutine_Auto(Waitthenswitch());
	}

	public virtual void StopAllAudio()
	{
		foreach (AudioSource audioS in allAudioSources)
		{
			audioS.Stop();
		}
	}

	public virtual IEnumerator Fade(float start, float end, float length)
	{
		// Each frame advances i by deltaTime/length, so with a length of 2 and 0.02 s frames, i
		// grows by 0.01 and the fade takes about 100 frames.
		for (float i = 0f; i < 1f; i += Time.deltaTime * (1 / length))
		{
			float alpha = Mathf.Lerp(start, end, i);
			Color color = FadeToBlack.renderer.material.color;
			color.a = alpha;
			FadeToBlack.renderer.material.color = color;
			yield return null;
		}
	}

	public virtual void Saveplayervector()
	{
		playerPosition = GameObject.Find("player").transform.position;
	}

	public virtual IEnumerator Waitthenswitch()
	{
		yield return new WaitForSeconds(2f);
		StopAllAudio();
		Application.LoadLevel(leveltoload);
	}

	public virtual void OnGUI()
	{
		if (loading_on)
		{
			// Scales the 1024x768 layout to the screen. At 2048x1536 both factors are 2, and the
			// box drawn 4 units past each edge covers the whole view.
			scale.x = Screen.width / originalWidth;
			scale.y = Screen.height / originalHeight;
			scale.z = 1f;
			Matrix4x4 svMat = GUI.matrix;
			GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.AngleAxis(0, new Vector3(0, 1, 0)), new Vector3(1, 1, 1));
			GUI.depth = -10;
			Debug.Log("are");
			GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
			GUI.Box(new Rect(-4, -4, 1032, 776), Loading_Screen);
			GUI.matrix = svMat;
		}
		// Keeps the loading screen up while the new level is still loading.
		if (clicked && Application.isLoadingLevel)
		{
			loading_on = true;
		}
	}

	public virtual void Main()
	{
	}
}
