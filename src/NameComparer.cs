/*
 * Orders objects by the name of their gameObject. It reads both names through late-bound property
 * lookups and returns the result of string CompareTo, so both arguments need a gameObject
 * property.
 */
using Boo.Lang.Runtime;
using System;
using System.Collections;
using UnityScript.Lang;
			
[System.Serializable]
public class NameComparer : IComparer
{		
	public virtual int Compare(object trA, object trB)
	{
		return RuntimeServices.UnboxInt32(UnityRuntimeServices.Invoke(UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(trA, "gameObject"), "name"), "CompareTo", new object[] { UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(trB, "gameObject"), "name") }, typeof(UnityEngine.MonoBehaviour)));
	}
}
