/*
 * On a fresh start, fades the splash texture's alpha up to 0.5 over timer seconds and back down;
 * when the game is already playing it destroys its object.
 */
using UnityEngine;
using System.Collections;

public class GenericFader : MonoBehaviour {
	
	public float timer;
	public GUITexture splash;
	
	void Awake () { 
		if(!SetGameConditionToPlaying.gameconditionplaying) {
			StartCoroutine(fadeinandout());
		}
		
		if(SetGameConditionToPlaying.gameconditionplaying) {
			Destroy(gameObject);
		}
		
	}
	
	IEnumerator fadeinandout() {
		
		StartCoroutine(fadegui(0,0.5f,timer*1));
		// The wait begins as the fade-in begins, since StartCoroutine does not block, so the
		// fade-out starts 5 seconds after the fade-in starts.
		yield return new WaitForSeconds(5);
		StartCoroutine(fadegui(0.5f,0,timer*1));
		
	}
	
	IEnumerator fadegui(float start, float end, float length)   
	{   
	    for(float i = 0; i < 1.0f; i += Time.deltaTime * (1 / length))   
	    {   
        	Color color = splash.color;   
	        float alpha = Mathf.Lerp(start,end,i);   
	        color.a = alpha;   
	        splash.color = color;  
	        yield return null;   
	    }   
	}		
	
}
