using UnityEngine;

[System.Serializable]
public class unfreezecamera : MonoBehaviour
{
	/// <summary>
	/// Enabled by the lift button; gives the player control back.
	/// </summary>
	public virtual void Start()
	{
		((CharacterMotor) GetComponent(typeof(CharacterMotor))).canControl = true;
	}
}
