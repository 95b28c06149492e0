/*
 * Each frame, while MainScript.movementOn is set, moves this object onto MainScript.hit2d.point.
 */
using UnityEngine;

public class Streaker : MonoBehaviour
{
	public void Start() {
	}
	public void Update() {
		if (MainScript.movementOn)
			transform.position = MainScript.hit2d.point;
	}
}
