// Stand-in for the headset SDK's OVRManager, which UI reaches through GetComponent("OVRManager"):
// display.RecenterPose only logs that it recentred, as there is no headset.
using UnityEngine;

public class OVRManager : MonoBehaviour
{
	public OVRDisplay display = new OVRDisplay();
}

public class OVRDisplay
{
	public void RecenterPose()
	{
		Debug.Log("OVRManager: pose recentred");
	}
}
