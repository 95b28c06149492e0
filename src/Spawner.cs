/*
 * Once the camera comes within 6 units of this marker, it spawns one random prefab at the height
 * of top, shifted sideways from its own x. It then sets stopper so this happens only once, and
 * destroys itself after falling 7 units below the camera.
 */
using UnityEngine;

public class Spawner : MonoBehaviour
{
	public GameObject big;
	public GameObject medium;
	public GameObject skinny;
	public bool stopper;
	public float newX;
	public Transform top;

	public void Update() {
		if (!stopper) {
			if (transform.position.y < Camera.main.transform.position.y + 6) {
				// The integer overloads exclude their upper bound, so random is 1 to 3 and dir is
				// 1 or 2.
				int random = Random.Range (1, 4);
				int dir = Random.Range (1, 3);
				// Near an edge the direction is forced inward. At x = 3.4, dir becomes 1, so newX
				// lands 0.5 to 1.5 units to the left.
				if (transform.position.x < -3.2f)
					dir = 2;
				if (transform.position.x > 3.2f)
					dir = 1;
				if (dir == 1)
					newX = Random.Range (transform.position.x - .5f, transform.position.x - 1.5f);
				else
					newX = Random.Range (transform.position.x + .5f, transform.position.x + 1.5f);
				if (newX < -3.6f)
					newX = -3.6f;
				if (newX > 3.6f)
					newX = 3.6f;
				if (random == 1)
					Instantiate (big, new Vector3 (newX, top.position.y, transform.position.z), Quaternion.identity);
				else if (random == 2)
					Instantiate (medium, new Vector3 (newX, top.position.y, transform.position.z), Quaternion.identity);
				else if (random == 3)
					Instantiate (skinny, new Vector3 (newX, top.position.y, transform.position.z), Quaternion.identity);
				stopper = true;
			}
		}
		if (transform.position.y < Camera.main.transform.position.y - 7)
			Destroy (gameObject);
	}
}
