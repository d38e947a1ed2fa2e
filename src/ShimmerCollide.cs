/*
 * Flickers this object's material alpha when the player enters: it plays a sound and chains four
 * fades that go up to 0.2, back down, up again and settle at 0.01.
 */
using UnityEngine;

[System.Serializable]
public class ShimmerCollide : MonoBehaviour
{
	public AudioClip electricalsound;
	public virtual System.Collections.IEnumerator OnTriggerEnter(Collider player)
	{
		if (player.gameObject.name == "player")
		{
			Debug.Log("detected");
			audio.PlayOneShot(electricalsound);
			StartCoroutine_Auto(fade(0, 0.2f, 0.2f));
			yield return new WaitForSeconds(0.2f);
			StartCoroutine_Auto(fade(0.2f, 0, 0.2f));
			// These waits are shorter than the fades they follow, so the fades overlap and each
			// one writes alpha every frame until it finishes.
			yield return new WaitForSeconds(0.05f);
			StartCoroutine_Auto(fade(0, 0.2f, 0.1f));
			yield return new WaitForSeconds(0.05f);
			StartCoroutine_Auto(fade(0.2f, 0.01f, 0.1f));
		}
	}
	public virtual System.Collections.IEnumerator fade(float start, float end, float length)
	{
		float i = 0;
		while (i < 1)
		{
			Color color = renderer.material.color;
			color.a = Mathf.Lerp(start, end, i);
			renderer.material.color = color;
			yield return null;
			// i advances after the yield, so the first frame always writes start exactly.
			i += Time.deltaTime * (1 / length);
		}
	}
	public virtual void Main()
	{
	}
}
