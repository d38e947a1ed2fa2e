/*
 * Switches between two cameras: keys 1 and 2 select a camera directly, and K toggles between them
 * while the player is inside this trigger.
 */
using UnityEngine;

public class HitKToInteract : MonoBehaviour {
	
	public Camera camera1;
	public Camera camera2;
	
	public bool nearchair;
	private bool cameraSwitch = true;
	
	void Start () { 
		
		camera1.enabled = true;
		camera2.enabled = false;
		nearchair = false;
	}
	
	void OnTriggerStay (Collider player) {
		
		if(player.gameObject.name == "player") {
			nearchair = true;
		}

	}
	
	void Update () {
		
		if(Input.GetKeyDown("2")) {
			camera1.enabled = false;
			camera2.enabled = true;
			cameraSwitch = false;
		}

		if(Input.GetKeyDown("1")) {
			camera1.enabled = true;
			camera2.enabled = false;
			cameraSwitch = true;
		}
		
		
		if(nearchair && Input.GetKeyDown(KeyCode.K)) {
			
			Debug.Log("khit");
			// cameraSwitch mirrors which camera is on, and keys 1 and 2 keep it in step; after
			// pressing 2 it is false, so K turns camera1 back on.
			cameraSwitch = !cameraSwitch;
			camera1.enabled = cameraSwitch;
			camera2.enabled = !cameraSwitch;
		}
		
	}
	
	void OnTriggerExit (Collider player) {
		
		if(player.gameObject.name == "player") {
			nearchair = false;
		}		
		
	}	
	

}
