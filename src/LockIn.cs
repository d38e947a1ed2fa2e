using UnityEngine;

[System.Serializable]
public class LockIn : MonoBehaviour
{
	public float waitingtime;
	/// <summary>
	/// Started by the radio's tuning: after waitingtime seconds every door lock turns red again, so
	/// the door button stops opening the door.
	/// </summary>
	public virtual System.Collections.IEnumerator waitandactivatelockin()
	{
		yield return new WaitForSeconds(waitingtime);
		GameObject[] tagged = GameObject.FindGameObjectsWithTag("doorlock");
		for (int i = 0; i < tagged.Length; i++)
		{
			((ChangeColor) tagged[i].GetComponent(typeof(ChangeColor))).changecolorback();
		}
	}
}
