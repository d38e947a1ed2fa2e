/*
 * Reads VR view input each frame. Releasing right Shift or Fire2 toggles the Instructions alpha.
 * Holding Fire1 eases both eye cameras toward zoom, and releasing it snaps them back to normal.
 * Jump recenters the pose through the OVRManager display.
 */
using System;
using UnityEngine;
using System.Collections;
[Serializable]
public class UI : MonoBehaviour
{
	public GameObject Instructions;
	public int zoom = 40;
	public float normal = 90;
	public float smooth = 5;
	private bool isZoomed;
	public GameObject LeftEye;
	public GameObject RightEye;
	public GameObject CamController;
	public virtual IEnumerator Start()
	{
		// After a 0.1 second wait, normal takes the left eye's field of view at that moment,
		// replacing the inspector value.
		yield return new WaitForSeconds(0.1f);
		normal = LeftEye.camera.fieldOfView;
	}

	public virtual void Update()
	{
		if (Input.GetKeyUp(KeyCode.RightShift) || Input.GetButtonUp("Fire2")) {
			ToggleInstructions();
		}
		if (Input.GetButton("Fire1")) {
			DoZoom();
		}
		if (Input.GetButtonUp("Fire1")) {
			DoZoomOut();
		}
		if (Input.GetButtonDown("Jump")) {
			// Looks up the display property of the OVRManager component by name and calls
			// RecenterPose on it at run time.
			UnityScript.Lang.UnityRuntimeServices.Invoke(UnityScript.Lang.UnityRuntimeServices.GetProperty(CamController.GetComponent("OVRManager"), "display"), "RecenterPose", new object[0], typeof(MonoBehaviour));
		}
	}

	public virtual void ToggleInstructions()
	{
		// Alpha below 1 becomes 1; otherwise it becomes 0.
		if (Instructions.renderer.material.color.a < 1) {
			Debug.Log("less than 1");
			Color col = Instructions.renderer.material.color;
			col.a = 1;
			Instructions.renderer.material.color = col;
		}
		else {
			if (Instructions.renderer.material.color.a >= 1) {
				Debug.Log("greater than 1");
				Color col = Instructions.renderer.material.color;
				col.a = 0;
				Instructions.renderer.material.color = col;
			}
		}
	}

	public virtual void DoZoom()
	{
		// Each frame covers a deltaTime fraction of the remaining gap: at 60 fps, 90 toward 40
		// gives 90 - 50/60 ≈ 89.17.
		LeftEye.camera.fieldOfView = Mathf.Lerp(LeftEye.camera.fieldOfView, zoom, Time.deltaTime);
		RightEye.camera.fieldOfView = Mathf.Lerp(RightEye.camera.fieldOfView, zoom, Time.deltaTime);
	}

	public virtual void DoZoomOut()
	{
		LeftEye.camera.fieldOfView = normal;
		RightEye.camera.fieldOfView = normal;
	}
}
