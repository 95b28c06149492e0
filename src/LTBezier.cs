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
		// These are the power-basis coefficients of the cubic, so bezierPoint can evaluate it in
		// Horner form.
		aa = -a + 3f * (b - c) + d;
		bb = 3f * (a + c) - 6f * b;
		cc = 3f * (b - a);
		// A precision of 0.25 gives len 4 and five cumulative lengths, sampled at t = 0, 0.25,
		// 0.5, 0.75 and 1.
		len = 1f / precision;
		arcLengths = new float[(int)(len + 1)];
		arcLengths [0] = 0;
		Vector3 g = a;
		Vector3 h = default(Vector3);
		float num = 0f;
		for (int i = 1; i <= len; i++) {
			h = this.bezierPoint (i * precision);
			num += (g - h).magnitude;
			arcLengths [i] = num;
			g = h;
		}
		length = num;
	}

	private float map (float u)
	{
		// u is a fraction of the total length. A binary search finds the sample segment, then
		// linear interpolation inside it makes equal steps in u cover equal distances.
		float num = u * arcLengths [(int)len];
		int num2 = 0;
		int num3 = (int)len;
		int num4 = 0;
		while (num2 < num3) {
			num4 = num2 + (num3 - num2) / 2;
			if (arcLengths [num4] < num)
				num2 = num4 + 1;
			else
				num3 = num4;
		}
		if (arcLengths [num4] > num)
			num4--;
		if (num4 < 0)
			num4 = 0;
		return (num4 + (num - arcLengths [num4]) / (arcLengths [num4 + 1] - arcLengths [num4])) / len;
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
