/*
 * Keeps a fixed number of inactive copies of one prefab and lends them out by switching them
 * active, so objects are reused rather than created and destroyed. The constructor fills the
 * array, retrieve reactivates the first free copy at the given pose, and destroy resets a copy and
 * deactivates it so it is free again.
 */
using System;
using UnityEngine;

[Serializable]
public class LTPool
{
	[NonSerialized]
	private static int i;

	private GameObject[] pool;

	private GameObject prefab;

	public LTPool(GameObject prefab, int size)
	{
		this.prefab = prefab;
		pool = new GameObject[size];
		i = 0;
		while (i < pool.Length)
		{
			pool[i] = UnityEngine.Object.Instantiate(prefab, Vector3.zero, Quaternion.identity);
			toggleActive(pool[i], false);
			i++;
		}
	}

	public static void toggleActive(GameObject go, bool isActive)
	{
		go.SetActive(isActive);
	}

	public virtual GameObject retrieve(Vector3 pos, Quaternion rotation)
	{
		i = 0;
		while (i < pool.Length)
		{
			// Unity's bool check skips slots whose object has been destroyed; a reused copy gets
			// Start broadcast so its setup code runs again.
			if (pool[i] && !pool[i].activeSelf)
			{
				toggleActive(pool[i], true);
				pool[i].transform.position = pos;
				pool[i].transform.rotation = rotation;
				pool[i].BroadcastMessage("Start", null, SendMessageOptions.DontRequireReceiver);
				return pool[i];
			}
			i++;
		}
		Debug.LogWarning("LTPool has run out of pooled items and is instantiating the GameObject instead (consider increasing the pooled amount of GameObjects to avoid this)");
		// The overflow object is never put in the array, so destroy can deactivate it but retrieve
		// will never hand it out again.
		return UnityEngine.Object.Instantiate(prefab, pos, rotation);
	}

	public virtual void destroy(GameObject go)
	{
		// Scale and parent are restored from the prefab, so the next retrieve starts from the
		// prefab's scale.
		go.transform.localScale = prefab.transform.localScale;
		go.transform.parent = prefab.transform.parent;
		// OnDestroy is broadcast so components run their teardown even though the object stays
		// alive.
		go.BroadcastMessage("OnDestroy", null, SendMessageOptions.DontRequireReceiver);
		toggleActive(go, false);
		go.hideFlags = HideFlags.HideInHierarchy;
	}
}
