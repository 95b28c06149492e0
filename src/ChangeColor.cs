/*
 * Tints two objects with the shared red, green and blue values held by RainbowChanger when the
 * scene starts, then sends a message to the main camera.
 */
using UnityEngine;

[System.Serializable]
public class ChangeColor : MonoBehaviour
{
	public GameObject number1;

	public GameObject number2;

	public int whichOne;

	public GameObject bg;

	public virtual void Start ()
	{
		// Each channel is written back to the material on its own, which leaves alpha unchanged;
		// number1 gets all three channels first, then number2.
		Color color = number1.GetComponent<Renderer> ().material.color;
		color.r = RainbowChanger.red;
		number1.GetComponent<Renderer> ().material.color = color;
		color = number1.GetComponent<Renderer> ().material.color;
		color.g = RainbowChanger.green;
		number1.GetComponent<Renderer> ().material.color = color;
		color = number1.GetComponent<Renderer> ().material.color;
		color.b = RainbowChanger.blue;
		number1.GetComponent<Renderer> ().material.color = color;
		color = number2.GetComponent<Renderer> ().material.color;
		color.r = RainbowChanger.red;
		number2.GetComponent<Renderer> ().material.color = color;
		color = number2.GetComponent<Renderer> ().material.color;
		color.g = RainbowChanger.green;
		number2.GetComponent<Renderer> ().material.color = color;
		color = number2.GetComponent<Renderer> ().material.color;
		color.b = RainbowChanger.blue;
		number2.GetComponent<Renderer> ().material.color = color;
		// BroadcastMessage calls rgbSlide on the main camera's object and every object below it.
		Camera.main.BroadcastMessage ("rgbSlide");
	}
}
