/*
 * Unless the static game-playing flag is set, dims the attached light from intensity 8 to 0 over
 * timer seconds; otherwise it destroys its own object.
 */
using UnityEngine;
using System.Collections;

public class FadeLightAtStart : MonoBehaviour {
	
	public float timer;
	
	
	
	void Awake() {
		
		if(!SetGameConditionToPlaying.gameconditionplaying) {
			StartCoroutine(dimlights(8,0,timer*1));
		}
		if(SetGameConditionToPlaying.gameconditionplaying) {
			Destroy(gameObject);
		}
		
	}
	
	IEnumerator dimlights(float start, float end, float length)   
	{   
	    for(float i = 0; i < 1.0f; i += Time.deltaTime * (1 / length))   
	    {   
        	light.intensity = Mathf.Lerp(start,end,i);   
	        yield return null;   
	    }   
	}	
	
}
