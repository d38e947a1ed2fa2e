/*
 * Draws the loading texture across the full screen by scaling a unit rectangle to the screen size,
 * while the static loading_on is set.
 */
using UnityEngine;

public class LoadingScreen : MonoBehaviour {
	
	public static bool loading_on = false;
	public Texture2D Loading_Screen;


	void OnGUI() {
		
        if (loading_on == true)
        {
            GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(1f * Screen.width, 1f * Screen.height, 1));
            GUI.depth = 1;
            GUI.Box(new Rect(0, 0, 1, 1), Loading_Screen);
        }
		
        // Set whenever no level is loading.
        if (!Application.isLoadingLevel)
        {
            loading_on = true;
        }

		
	}

}
