using UnityEngine;

[System.Serializable]
public class MovePlayerOnStart : MonoBehaviour
{
	/// <summary>
	/// Counted up by the portals and exits each time the player leaves a level; static, so it
	/// outlasts the load.
	/// </summary>
	[System.NonSerialized]
	public static int beenaway;
	/// <summary>
	/// After a departure, puts the player back where KToSwitchLevels saved them.
	/// </summary>
	public virtual void Start()
	{
		if (beenaway > 0)
		{
			GameObject.Find("player").transform.position = KToSwitchLevels.playerPosition;
		}
	}
}
