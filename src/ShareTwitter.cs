using System;
using UnityEngine;

[Serializable]
public class ShareTwitter : MonoBehaviour
{
	/// <summary>
	/// Receives MainScript's "twitterCall" on the Share Twitter button and opens a tweet holding the
	/// score.
	/// </summary>
	public virtual void twitterCall(int score)
	{
		Application.OpenURL("https://twitter.com/intent/tweet?text=" + Uri.EscapeDataString("I just scored " + score + " points! https://samplestudio.example/app"));
	}
}
