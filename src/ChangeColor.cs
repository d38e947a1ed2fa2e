/*
 * Switches the attached light to green or red and records which one in green.
 */
using UnityEngine;

public class ChangeColor : MonoBehaviour {
	
	public bool green;

	public void changecolor() {
		
		light.color = Color.green;
		green = true;
		
	}
	
	public void changecolorback() {
		
		light.color = Color.red;
		green = false;
		
	}	
	
	
}
