/*
 * Shows a countdown on the text mesh, dropping by one each second from seconds, then loops the
 * lockscroll frames every 0.3 seconds for as long as the object lives. The scroll starts only when
 * a tick lands exactly on 0, so seconds must start above 0.
 */
using System;
using UnityEngine;
[Serializable]
public class TestButtonTextMesh : MonoBehaviour
{
	public int seconds = 60;
	public TextMesh textMesh;
	public UnityScript.Lang.Array lockscroll = new UnityScript.Lang.Array(new string[9] { "LOCKD", "OCKDO", "CKDOW", "KDOWN", "DOWN  ", "OWN  L", "WN  LO", "N  LOC", " LOCK" });
	public int clickInt;
	public virtual void Start()
	{
		textMesh.text = seconds.ToString();
		InvokeRepeating("Countdown", 1f, 1f);
	}

	public virtual void Countdown()
	{
		// Called each second from Start; at 0 the countdown stops and the LOCKDOWN scroll begins.
		seconds -= 1;
		textMesh.text = seconds.ToString();
		if (seconds == 0) {
			CancelInvoke("Countdown");
			Lockdown();
		}
	}

	public virtual void Lockdown()
	{
		InvokeRepeating("count", 0, 0.3f);
	}

	public virtual void count()
	{
		textMesh.text = (string)Boo.Lang.Runtime.RuntimeServices.Coerce(lockscroll[clickInt], typeof(string));
		clickInt += 1;
		// Wraps after the ninth frame, so clickInt runs 0 to 8 and the text repeats.
		if (clickInt == lockscroll.length) {
			clickInt = 0;
		}
	}
}
