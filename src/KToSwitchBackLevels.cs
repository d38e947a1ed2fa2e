/*
 * While the player is inside this trigger, holding K shows a loading image, waits two seconds,
 * loads the level named leveltoload and increments MovePlayerOnStart.beenaway. The loading flags
 * are static, so every instance shares them and they persist across the level load.
 */
using UnityEngine;
using System.Collections;

public class KToSwitchBackLevels : MonoBehaviour {
	
	public static bool loading_on = false;
	public static bool clicked = false;
	public Texture2D Loading_Screen;
	public string leveltoload;
	private bool nearportal;
	
	public float originalWidth = 1024;  // define here the original resolution  
	public float originalHeight = 768; // you used to create the GUI contents   
	private Vector3 scale;
	
	void Start () {
		
		// Clears the shared flag so a newly loaded scene starts without the overlay; clicked keeps
		// its value.
		loading_on = false;

	}
	
	void OnTriggerStay (Collider player) {
		
		if(player.gameObject.name == "player") {
			nearportal = true;
		}

	}
	
	void OnTriggerExit (Collider player) {
		
		if(player.gameObject.name == "player") {
			nearportal = false;
		}		
		
	}	
	
	void Update () {
		
		if(nearportal && Input.GetKey("k")) {
			loading_on = true;
			clicked = true;
			StartCoroutine(Waitthenswitch());			
		}	
		
	}
	
	IEnumerator Waitthenswitch() {
		yield return new WaitForSeconds (2f);
		Application.LoadLevel (leveltoload);
		MovePlayerOnStart.beenaway+=1;
	}
	
	void OnGUI() {
		
		if (loading_on == true) {
			// Scales a GUI laid out for 1024x768 to the screen; at 2048x1536 both factors are 2.
			scale.x = Screen.width/originalWidth; // calculate hor scale  
		    scale.y = Screen.height/originalHeight; // calculate vert scale  
		    scale.z = 1;  
		    Matrix4x4 svMat = GUI.matrix; // save current matrix  
		    GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.AngleAxis(0, new Vector3(0, 1, 0)), new Vector3(1,1,1)); 			
			GUI.depth = -10;
			Debug.Log("are");
		    GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, scale);  
		    // The box extends 4 pixels past each edge of the 1024x768 layout, so no border shows.
		    GUI.Box (new Rect(-4,-4,1032,776), Loading_Screen);  
		    // restore matrix before returning  
		    GUI.matrix = svMat; // restore matrix 
			
		}
		
		
		if(clicked &&  Application.isLoadingLevel) {
			loading_on = true;
		}

	}
	

}
