/*
 * Destroys its GameObject timeOut seconds after Awake, first detaching the children if
 * detachChildren is set.
 */
using System;
using UnityEngine;
[Serializable]
public class TimedObjectDestructor : MonoBehaviour
{
	public float timeOut = 1;
	public bool detachChildren;
	public virtual void Awake()
	{
		Invoke("DestroyNow", timeOut);
	}

	public virtual void DestroyNow()
	{
		if (detachChildren) {
			transform.DetachChildren();
		}
		UnityEngine.Object.DestroyObject(gameObject);
	}
}
