// Stand-in for the LeanTween plug-in's LeanTween class: move really moves an object over the engine's frames with the
// ease given in its hash, and cancel stops that object's tweens. Written from the game's callers.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public enum LeanTweenType { linear, easeInBack, easeOutBack }

public static class LeanTween
{
	static readonly Dictionary<GameObject, int> cancels = new Dictionary<GameObject, int>();

	public static void move(GameObject gameObject, Vector3 to, float time, Hashtable optional)
	{
		Transform t = gameObject.transform;
		Vector3 from = t.position;
		LeanTweenType ease = optional?["ease"] is LeanTweenType e ? e : LeanTweenType.linear;
		int generation = cancels.GetValueOrDefault(gameObject);
		Engine.Tween(time, () => gameObject && cancels.GetValueOrDefault(gameObject) == generation, k => t.position = Vector3.Lerp(from, to, Eased(ease, k)));
	}

	public static void cancel(GameObject gameObject) => cancels[gameObject] = cancels.GetValueOrDefault(gameObject) + 1;

	/// <summary>The back eases overshoot by the usual factor 1.70158: in starts by pulling back, out ends past the
	/// target and settles.</summary>
	static float Eased(LeanTweenType ease, float k)
	{
		const float s = 1.70158f;
		if (ease == LeanTweenType.easeInBack)
		{
			return k * k * ((s + 1f) * k - s);
		}
		if (ease == LeanTweenType.easeOutBack)
		{
			k -= 1f;
			return k * k * ((s + 1f) * k + s) + 1f;
		}
		return k;
	}
}
