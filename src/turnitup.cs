using UnityEngine;

[System.Serializable]
public class turnitup : MonoBehaviour
{
	public float volume = 1f;
	/// <summary>
	/// Enabled by the lift button; turns this object's AudioSource up to volume.
	/// </summary>
	public virtual void Start()
	{
		audio.volume = volume;
	}
}
