/*
 * When the player is inside this trigger and presses either Control key or Fire3, saves the
 * player's position and fades FadeToBlack to opaque. It then shows a loading image and, two
 * seconds later, increments MovePlayerOnStart.beenaway, stops all audio and loads leveltoload.
 * Each step is a coroutine that starts the next, so the order is fade, wait, collect audio
 * sources, wait, load.
 */
using UnityEngine;
using System.Collections;

public class ReturnToOverWorld : MonoBehaviour {
	
	public static bool loading_on = false;
	public static bool clicked = false;
	public Texture2D Loading_Screen;
	public string leveltoload;
	
	public float originalWidth = 1024;  // define here the original resolution  
	public float originalHeight = 768; // you used to create the GUI contents   
	private Vector3 scale;
	
	public GameObject FadeToBlack;
	public float FadeOutLength;
	
	public static Vector3 playerPosition;
	private AudioSource[] allAudioSources;
	
	public bool nearexit = false;
	
	void Start () {
		
		loading_on = false;

	}
	
	void OnTriggerStay (Collider player) {
		
		if(player.gameObject.name == "player") {
			nearexit = true;
		}

	}
	
	void OnTriggerExit (Collider player) {
		
		if(player.gameObject.name == "player") {
			nearexit = false;
		}		
		
	}
		
	void Update () {
		
		if(nearexit) {
			if((Input.GetKeyDown(KeyCode.LeftControl))||(Input.GetKeyDown(KeyCode.RightControl))||(Input.GetButtonDown("Fire3")))
			{
				Saveplayervector();
				StartCoroutine(switchlevels());				
			}
		}
		
	}
	
	IEnumerator switchlevels() {
		
		StartCoroutine(Fade(0,1,FadeOutLength));
		// Waits as long as the fade lasts, so the screen is black before the loading image
		// appears.
		yield return new WaitForSeconds(FadeOutLength*1f);
		// The sources must be collected before Waitthenswitch calls StopAllAudio, which loops over
		// this array.
		allAudioSources = FindObjectsOfType(typeof(AudioSource)) as AudioSource[];
		loading_on = true;
		clicked = true;
		StartCoroutine(Waitthenswitch());			
		
	}
	
	void StopAllAudio(){
	    
		foreach(AudioSource audio in allAudioSources)
	        audio.Stop();
	    
	}	
	
	IEnumerator Fade(float start, float end, float length)   
	{   
	    // With FadeOutLength 2, i gains deltaTime/2 each frame, so alpha climbs from 0 to near 1
	    // over about 2 seconds.
	    for(float i = 0; i < 1.0f; i += Time.deltaTime * (1 / length))   
	    {   
			Color color = FadeToBlack.renderer.material.color;   
	        float alpha = Mathf.Lerp(start, end, i);   
	        color.a = alpha;   
	        FadeToBlack.renderer.material.color = color;   
	        yield return null;   
	    }   
	}	
	
	void Saveplayervector () {
		
		playerPosition = GameObject.Find("player").transform.position;	
		
	}
	
	IEnumerator Waitthenswitch() {
		
		yield return new WaitForSeconds (2f);
		MovePlayerOnStart.beenaway+=1;
		StopAllAudio();
		Application.LoadLevel (leveltoload);			
		
	}
	
	void OnGUI() {
		
		if (loading_on == true) {
			// Uses the same 1024x768 scaling as the other level switchers; the box is drawn at
			// depth -10, in front of other GUI.
			scale.x = Screen.width/originalWidth; // calculate hor scale  
		    scale.y = Screen.height/originalHeight; // calculate vert scale  
		    scale.z = 1;  
		    Matrix4x4 svMat = GUI.matrix; // save current matrix  
		    GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.AngleAxis(0, new Vector3(0, 1, 0)), new Vector3(1,1,1)); 			
			GUI.depth = -10;
			Debug.Log("are");
		    GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, scale);  
		    GUI.Box (new Rect(-4,-4,1032,776), Loading_Screen);  
		    // restore matrix before returning  
		    GUI.matrix = svMat; // restore matrix 
			
		}
		
		
		if(clicked &&  Application.isLoadingLevel) {
			loading_on = true;
		}

	}
	

}
