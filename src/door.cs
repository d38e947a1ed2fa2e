/*
 * Waits timer seconds from Start, then applies one push to px's rigidbody from six forces along
 * the world axes.
 */
using System;
using UnityEngine;
using System.Collections;
[Serializable]
public class door : MonoBehaviour
{
	public GameObject px;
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
		px.rigidbody.AddForce(Vector3.forward * fore);
		px.rigidbody.AddForce(Vector3.up * up);
		px.rigidbody.AddForce(Vector3.left * left);
		px.rigidbody.AddForce(Vector3.right * right);
		// Opposing fields cancel: up 10 with down 4 nets 6 upward, applied as a single
		// physics-step force.
		px.rigidbody.AddForce(Vector3.down * down);
		px.rigidbody.AddForce(Vector3.back * aft);
	}
}
