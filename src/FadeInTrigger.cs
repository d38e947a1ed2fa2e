/*
 * When the object named player enters and the FadeTrigger on fadetrigger reports faded, fades the
 * hang and hang2 objects back to opaque and plays a clip. It then clears faded so that FadeTrigger
 * can fire again.
 */
using UnityEngine;
using System.Collections;

public class FadeInTrigger : MonoBehaviour {
		
	public AudioClip fadeout;
	
	void OnTriggerEnter(Collider player) {
		// Both conditions must hold; FadeTrigger sets faded when it fades out, so the two triggers
		// take turns.
		if(player.gameObject.name == "player" && ((FadeTrigger)GameObject.Find("fadetrigger").GetComponent(typeof(FadeTrigger))).faded ==true) {	
			StartCoroutine(Fade(0,1,1));
			StartCoroutine(Fade2(0,1,0.9f));
			audio.PlayOneShot(fadeout);
			((FadeTrigger)GameObject.Find("fadetrigger").GetComponent(typeof(FadeTrigger))).faded = false;
		}
	}
	
	IEnumerator Fade(float start, float end, float length)   
	{   
	    // i grows by deltaTime/length each frame, so the fade lasts about length seconds; Fade2
	    // runs for 0.9 s, slightly shorter than Fade.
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
