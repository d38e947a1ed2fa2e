using UnityEngine;

[System.Serializable]
public class InstComet : MonoBehaviour
{
	public GameObject comet;
	public int numberofcomets;
	public float waitingtime;
	/// <summary>
	/// Started by the radio's tuning: numberofcomets times, waits waitingtime seconds and makes a
	/// comet at this object's position.
	/// </summary>
	public virtual System.Collections.IEnumerator waitandmakecomets()
	{
		for (int i = 0; i < numberofcomets; i++)
		{
			yield return new WaitForSeconds(waitingtime);
			Instantiate(comet, transform.position, transform.rotation);
		}
	}
}
