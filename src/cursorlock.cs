/*
 * Locks and hides the cursor at Start and keeps this object across scene loads. Tab unlocks and
 * shows the cursor.
 */
using System;
using UnityEngine;
[Serializable]
public class cursorlock : MonoBehaviour
{
	public virtual void Start()
	{
		Screen.lockCursor = true;
		Screen.showCursor = false;
	}

	public virtual void Awake()
	{
		DontDestroyOnLoad(transform.gameObject);
	}

	public virtual void Update()
	{
		if (Input.GetKeyDown(KeyCode.Tab)) {
			Screen.lockCursor = false;
			Screen.showCursor = true;
		}
	}
}
