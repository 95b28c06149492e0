/*
 * Fades its material's alpha from 1 in 20 steps of 0.05, then destroys its object.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class ScreenFlash : MonoBehaviour
{
	public float x;

	public virtual IEnumerator Start()
	{
		x = 1f;
		int blink = 0;
		while (blink < 20)
		{
			Color color = GetComponent<Renderer>().material.color;
			color.a = x;
			GetComponent<Renderer>().material.color = color;
			// The wait resumes no sooner than the next frame, so the fade lasts about 20 frames;
			// the last alpha applied is 0.05.
			yield return new WaitForSeconds(0.005f);
			x -= 0.05f;
			blink++;
		}
		UnityEngine.Object.Destroy(gameObject);
	}
}
