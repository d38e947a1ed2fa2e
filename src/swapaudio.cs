using UnityEngine;

[System.Serializable]
public class swapaudio : MonoBehaviour
{
	/// <summary>
	/// Enabled by the lift button; needs two AudioSources on this object: the first stops and the
	/// second plays.
	/// </summary>
	public virtual void Start()
	{
		Component[] sources = GetComponents(typeof(AudioSource));
		((AudioSource) sources[0]).Stop();
		((AudioSource) sources[1]).Play();
	}
}
