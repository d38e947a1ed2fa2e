using UnityEngine;

[System.Serializable]
public class unfreeze : MonoBehaviour
{
	/// <summary>
	/// Enabled by the lift button; from then on physics moves this object.
	/// </summary>
	public virtual void Start()
	{
		rigidbody.isKinematic = false;
	}
}
