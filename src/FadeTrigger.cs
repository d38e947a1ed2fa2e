/*
 * When the object named player enters while faded is false, fades hang and hang2 to transparent,
 * plays a clip and sets faded, which FadeInTrigger reads and clears to reverse the fade.
 */
using UnityEngine;
using System.Collections;

public class FadeTrigger : MonoBehaviour {
	
	public bool faded;
	public AudioClip fadein;
	
	void OnTriggerEnter(Collider player) {
		if(player.gameObject.name == "player" && faded==false) {
			StartCoroutine(Fade(1,0,1));
			StartCoroutine(Fade2(1,0,0.9f));
			audio.PlayOneShot(fadein);
			faded = true;
		}
	}
	
	IEnumerator Fade(float start, float end, float length)   
	{   
	    // Each frame i grows by deltaTime/length; with length 1 at 60 fps that is about 0.0167 per
	    // frame, so alpha goes from 1 to near 0 in roughly 60 frames.
	    for(float i = 0; i < 1.0f; i += Time.deltaTime * (1 / length))   
	    {   
			Color color = GameObject.FindWithTag("hang").renderer.material.color;   
	        float alpha = Mathf.Lerp(start, end, i);   
	        color.a = alpha;   
	        GameObject.FindWithTag("hang").renderer.material.color = color;   
	        yield return null;   
	    }   
	}		
	
	IEnumerator Fade2(float start, float end, float length)   
	{   
	    for(float i = 0; i < 1.0f; i += Time.deltaTime * (1 / length))   
	    {   
			Color color = GameObject.FindWithTag("hang2").renderer.material.color;   
	        float alpha = Mathf.Lerp(start, end, i);   
	        color.a = alpha;   
	        GameObject.FindWithTag("hang2").renderer.material.color = color;   
	        yield return null;   
	    }   
	}		
	
}
