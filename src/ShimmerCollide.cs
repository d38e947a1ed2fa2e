using UnityEngine;

[System.Serializable]
public class ShimmerCollide : MonoBehaviour
{
	public AudioClip electricalsound;
	/// <summary>
	/// Plays the sound and flickers the material alpha up to 0.2, down, up, then down to 0.01.
	/// </summary>
	public virtual System.Collections.IEnumerator OnTriggerEnter(Collider player)
	{
		if (((Object)player.gameObject).name == "player")
		{
			Debug.Log("detected");
			audio.PlayOneShot(electricalsound);
			StartCoroutine_Auto(fade((float)0, (float)0.2, (float)0.2));
			// Later fades overlap earlier ones still running, and the latest to write alpha in a
			// frame wins.
			yield return new WaitForSeconds((float)0.2);
			StartCoroutine_Auto(fade((float)0.2, (float)0, (float)0.2));
			yield return new WaitForSeconds((float)0.05);
			StartCoroutine_Auto(fade((float)0, (float)0.2, (float)0.1));
			yield return new WaitForSeconds((float)0.05);
			StartCoroutine_Auto(fade((float)0.2, (float)0.01, (float)0.1));
		}
	}
	public virtual System.Collections.IEnumerator fade(float start, float end, float length)
	{
		float i = (float)0;
		while (i < (float)1)
		{
			float a = Mathf.Lerp(start, end, i);
			Color o = renderer.material.color;
			o.a = a;
			renderer.material.color = o;
			yield return null;
			i += Time.deltaTime * ((float)1 / length);
		}
	}
	public virtual void Main()
	{
	}
}
