/*
 * Flickers this object's renderer once at Start and again on each l press. It hides the renderer
 * for timer×0.1 seconds, toggles it through fixed short gaps and a 1.1 second dark spell, then
 * shows it and fades alpha from 1 to 0.9.
 */
using System;
using UnityEngine;
using System.Collections;
[Serializable]
public class WestHillFlicker : MonoBehaviour
{
	public float timer;
	public virtual void Start()
	{
		StartCoroutine_Auto(flicker());
	}

	public virtual void Update()
	{
		if (Input.GetKeyDown("l")) {
			// A random timer of 0 to 5 gives a first dark gap of 0 to 0.5 seconds.
			timer = UnityEngine.Random.Range(0f, 5f);
			// A press during a running flicker starts a second sequence on the same renderer
			// alongside it.
			StartCoroutine_Auto(flicker());
		}
	}

	public virtual IEnumerator flicker()
	{
		renderer.enabled = false;
		yield return new WaitForSeconds(timer * 0.1f);
		renderer.enabled = true;
		yield return new WaitForSeconds(0.02f);
		renderer.enabled = false;
		yield return new WaitForSeconds(0.04f);
		renderer.enabled = true;
		yield return new WaitForSeconds(0.05f);
		renderer.enabled = false;
		yield return new WaitForSeconds(0.06f);
		renderer.enabled = true;
		yield return new WaitForSeconds(0.08f);
		renderer.enabled = false;
		yield return new WaitForSeconds(1.1f);
		renderer.enabled = true;
		StartCoroutine_Auto(Fade(1, 0.9f, 0.1f));
	}

	public virtual IEnumerator Fade(float start, float end, float length)
	{
		float i = 0;
		while (i < 1f) {
			Color col = renderer.material.color;
			col.a = Mathf.Lerp(start, end, i);
			renderer.material.color = col;
			yield return null;
			// i grows after the yield, so the first frame sets alpha to exactly start.
			i += Time.deltaTime * (1 / length);
		}
	}
}
