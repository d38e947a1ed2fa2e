/*
 * Waits timer seconds after Start, then pushes the door object's rigidbody once with one
 * world-axis force per direction field.
 */
using System;
using UnityEngine;
using System.Collections;
[Serializable]
public class door2 : MonoBehaviour
{
	public GameObject door;
	public int timer;
	public int up;
	public int down;
	public int left;
	public int right;
	public int fore;
	public int aft;
	public virtual IEnumerator Start()
	{
		yield return new WaitForSeconds(timer * 1);
		door.rigidbody.AddForce(Vector3.forward * fore);
		door.rigidbody.AddForce(Vector3.up * up);
		door.rigidbody.AddForce(Vector3.left * left);
		door.rigidbody.AddForce(Vector3.right * right);
		door.rigidbody.AddForce(Vector3.down * down);
		// Opposite pairs subtract: fore 8 with aft 3 leaves a net forward force of 5.
		door.rigidbody.AddForce(Vector3.back * aft);
	}
}
