using UnityEngine;

public class Streaker : MonoBehaviour
{
	public void Start() {
	}
	public void Update() {
		bool aSingleTap = true;
		// Snaps to the touch point only while MainScript.movementOn is true.
		if (MainScript.movementOn == aSingleTap)
			transform.position = MainScript.hit2d.point;
	}
}
