/*
 * Gives its object a random rotation, size and horizontal position and puts its parent at a random
 * height above the camera, rolling all of it again whenever the object leaves view. The object
 * spins steadily, and the parent rises while MainScript.movementOn is true.
 */
using System;
using UnityEngine;

[Serializable]
public class RandomRotate : MonoBehaviour
{
	public float rotate;

	public float speed;

	public GameObject parenter;

	public virtual void Start()
	{
		// The object needs a parent, since the parent is what gets placed and moved.
		parenter = transform.parent.gameObject;
		transform.rotation = UnityEngine.Random.rotation;
		// The int overload of Random.Range excludes its maximum, so this is 10 to 19 units above
		// the camera, and x below is -4 to 3.
		float y = Camera.main.transform.position.y + UnityEngine.Random.Range(10, 20);
		parenter.transform.position = new Vector3(parenter.transform.position.x, y, parenter.transform.position.z);
		float size = UnityEngine.Random.Range(0.5f, 3f);
		int x = UnityEngine.Random.Range(-4, 4);
		transform.position = new Vector3(x, transform.position.y, transform.position.z);
		transform.localScale = new Vector3(size, size, size);
		// Integer ranges again: spin of 12 to 29 degrees per second and rise of 8 to 13 units per
		// second.
		rotate = UnityEngine.Random.Range(12, 30);
		speed = UnityEngine.Random.Range(8, 14);
	}

	public virtual void Update()
	{
		transform.Rotate(Vector3.right * rotate * Time.deltaTime);
		if (MainScript.movementOn)
		{
			parenter.transform.Translate(Vector3.up * speed * Time.deltaTime);
		}
	}

	public virtual void OnBecameInvisible()
	{
		// Leaving view reruns Start, recycling the object at a new height instead of destroying
		// it.
		Start();
	}
}
