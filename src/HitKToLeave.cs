/*
 * Starts with camera2 active and returns to camera1 whenever K is pressed, with no check on where
 * the player is.
 */
using UnityEngine;

public class HitKToLeave : MonoBehaviour {
	
	public Camera camera1;
	public Camera camera2;
	
	public bool nearchair;
	
	void Start () { 
		
		camera1.enabled = false;
		camera2.enabled = true;
		nearchair = true;
	}
	
	void Update () {
		
		if(Input.GetKeyDown(KeyCode.K)) {
			
			Debug.Log("khit2");
			camera1.enabled = true;
			camera2.enabled = false;
		
		}
		
	}
	

}
