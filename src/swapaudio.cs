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
		Component[] a = GetComponents(typeof(AudioSource));
		((AudioSource) a[0]).Stop();
		((AudioSource) a[1]).Play();
	}
}
