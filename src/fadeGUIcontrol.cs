/*
 * Declares a component with no fields and only an empty constructor.
 */
using System;
using UnityEngine;
[Serializable]
public class fadeGUIcontrol : MonoBehaviour
{
	public fadeGUIcontrol()
	{
	}
}
