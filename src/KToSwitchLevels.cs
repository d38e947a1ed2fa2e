/*
 * While the player is inside this trigger and holds K, shows a loading image and saves the
 * player's position to the static playerPosition. After two seconds it stops all audio, loads
 * leveltoload and increments MovePlayerOnStart.beenaway.
 */
using UnityEngine;
using System.Collections;

public class KToSwitchLevels : MonoBehaviour {
	
	public static bool loading_on = false;
	public static bool clicked = false;
	public Texture2D Loading_Screen;
	public string leveltoload;
	private bool nearportal;
	
	public float originalWidth = 1024;  // define here the original resolution  
	public float originalHeight = 768; // you used to create the GUI contents   
	private Vector3 scale;
	
	public static Vector3 playerPosition;
	private AudioSource[] allAudioSources;
	
	void Start () {
		
		loading_on = false;

	}
	
	void OnTriggerStay (Collider player) {
		
		if(player.gameObject.name == "player") {
			nearportal = true;
			
			// Runs on each physics step while the player is inside, so the K check happens here
			// rather than in a per-frame update.
			switchlevels();
		}
		
	}
	
	void switchlevels() {
		// The audio sources are captured here, before Waitthenswitch needs them, so StopAllAudio
		// stops the sources present at this moment.
		allAudioSources = FindObjectsOfType(typeof(AudioSource)) as AudioSource[];
		
		if(Input.GetKey("k")) {			
			loading_on = true;
			clicked = true;
			StartCoroutine(Waitthenswitch());	
			Saveplayervector();
		}				
	}
	
	IEnumerator Waitthenswitch() {
		yield return new WaitForSeconds (2f);
		// Audio stops after the two-second wait in which the loading image shows, and just before
		// LoadLevel.
		StopAllAudio();
		Application.LoadLevel (leveltoload);
		MovePlayerOnStart.beenaway+=1;
	}
	
	void Saveplayervector () {
		
		playerPosition = GameObject.Find("player").transform.position;	
		
	}	
	
	void StopAllAudio(){
	    foreach(AudioSource audio in allAudioSources)
	        audio.Stop();
	}	
	
	void OnGUI() {
		
		if (loading_on == true) {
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
