/*
 * Stores a cubic Bezier curve as polynomial coefficients and builds a table of arc lengths. point
 * maps an input by distance along the curve, so evenly spaced inputs give evenly spaced points.
 */
using System;
using UnityEngine;

[System.Serializable]
public class LTBezier
{
	private Vector3 a;

	private Vector3 aa;

	private Vector3 bb;

	private Vector3 cc;

	public float length;

	private float len;

	private float[] arcLengths;

	public LTBezier (Vector3 a, Vector3 b, Vector3 c, Vector3 d, float precision)
	{
		this.a = a;
		// These terms expand the Bernstein form into a cubic in t, which bezierPoint evaluates in
		// Horner form.
		aa = -a + 3f * (b - c) + d;
		bb = 3f * (a + c) - 6f * b;
		cc = 3f * (b - a);
		len = 1f / precision;
		// For example, a precision of 0.1 gives len 10 and 11 entries, one for each sample from t
		// = 0 to 1.
		arcLengths = new float[(int)(len + 1)];
		arcLengths [0] = 0;
		Vector3 previous = a;
		Vector3 current = default(Vector3);
		float total = 0f;
		for (int i = 1; i <= len; i++) {
			current = this.bezierPoint (i * precision);
			total += (previous - current).magnitude;
			arcLengths [i] = total;
			previous = current;
		}
		length = total;
	}

	private float map (float u)
	{
		// A binary search finds the last sample whose length is at or below the target. Linear
		// interpolation between that sample and the next gives a fractional index, which is
		// divided by len.
		float targetLength = u * arcLengths [(int)len];
		int low = 0;
		int high = (int)len;
		int index = 0;
		while (low < high) {
			index = low + (high - low) / 2;
			if (arcLengths [index] < targetLength)
				low = index + 1;
			else
				high = index;
		}
		if (arcLengths [index] > targetLength)
			index--;
		if (index < 0)
			index = 0;
		return (index + (targetLength - arcLengths [index]) / (arcLengths [index + 1] - arcLengths [index])) / len;
	}

	private Vector3 bezierPoint (float t)
	{
		return ((aa * t + bb) * t + cc) * t + a;
	}

	public virtual Vector3 point (float t)
	{
		return bezierPoint (map (t));
	}
}
