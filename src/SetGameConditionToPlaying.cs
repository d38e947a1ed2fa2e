/*
 * Sets the static gameconditionplaying flag three seconds after Awake, on an object kept across
 * scene loads, so any script can read it.
 */
using UnityEngine;

[System.Serializable]
public class SetGameConditionToPlaying : MonoBehaviour
{
	/// <summary>
	/// Static, so once it is set it stays true across scene loads.
	/// </summary>
	[System.NonSerialized]
	public static bool gameconditionplaying;
	
	public virtual void Awake()
	{
		DontDestroyOnLoad(transform.gameObject);
		StartCoroutine_Auto(setgamecondition());
	}
	public virtual System.Collections.IEnumerator setgamecondition()
	{
		yield return new WaitForSeconds(3);
		gameconditionplaying = true;
	}
	public virtual void Main()
	{
	}
}
