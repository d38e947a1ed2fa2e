/*
 * An empty behaviour: Start, Update and Main have no bodies, so attaching it does nothing.
 */
using UnityEngine;
			
[System.Serializable]
public class NewBehaviourScript1 : MonoBehaviour
{		
	public virtual void Start()
	{
	}
	public virtual void Update()
	{
	}
	public virtual void Main()
	{
	}
	public NewBehaviourScript1()
	{
	}
}
