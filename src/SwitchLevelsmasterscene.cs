using System;
using UnityEngine;
using System.Collections;
[Serializable]
public class SwitchLevelsmasterscene : MonoBehaviour
{
	[NonSerialized]
	public static bool loading_on;
	[NonSerialized]
	public static bool clicked;
	[NonSerialized]
	public static Vector3 playerPosition;
	[NonSerialized]
	public static bool beenaway;
	public Texture2D Loading_Screen;
	public string leveltoload;
	public float originalWidth = 1024f;
	public float originalHeight = 768f;
	private Vector3 scale;
	public virtual void Start()
	{
		loading_on = false;
		// playerPosition is static and survives the load; it is used once the player has left
		// through this trigger.
		if (beenaway) {
			GameObject.Find("player").transform.position = playerPosition;
		}
	}

	public virtual IEnumerator OnTriggerEnter(Collider player)
	{
		if (player.gameObject.name == "player") {
			// Back from the other level the player stands where they left, inside this trigger;
			// that entry does not leave again.
			if (beenaway) {
				beenaway = false;
				yield break;
			}
			beenaway = true;
			loading_on = true;
			clicked = true;
			playerPosition = player.transform.position;
			// The two-second wait lets OnGUI show the loading screen before the level is loaded.
			yield return new WaitForSeconds(2f);
			Application.LoadLevel(leveltoload);
		}
	}

	public virtual void OnGUI()
	{
		if (loading_on) {
			// Drawing is in 1024x768 units scaled to the screen, so the scale is 2 at 2048x1536;
			// the box overhangs each edge by 4 units.
			scale.x = Screen.width / originalWidth;
			scale.y = Screen.height / originalHeight;
			scale.z = 1;
			var svMat = GUI.matrix;
			GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.AngleAxis(0, new Vector3(0, 1, 0)), new Vector3(1, 1, 1));
			GUI.depth = -10;
			Debug.Log("are");
			GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
			GUI.Box(new Rect(-4, -4, 1032, 776), Loading_Screen);
			GUI.matrix = svMat;
		}
		if (clicked && Application.isLoadingLevel) {
			loading_on = true;
		}
	}
}
