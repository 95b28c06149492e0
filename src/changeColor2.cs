/*
 * Each frame, moves the material's red, green and blue by 0.01 toward the shared values in
 * Rainbow2, so colour changes fade rather than jump. A gap of 0.3 in one channel closes over about
 * 30 frames.
 */
using UnityEngine;

public class changeColor2 : MonoBehaviour
{
	public void Update() {
		// Reading material from a Renderer gives this object its own material instance, so the
		// fade affects only this object.
		if (this.GetComponent<Renderer> ().material.color.r < Rainbow2.red) {
			// Color is a struct, so the channel is changed on a copy that must be written back to
			// material for the change to show.
			Color color = this.GetComponent<Renderer> ().material.color;
			color.r = this.GetComponent<Renderer> ().material.color.r + 0.01f;
			this.GetComponent<Renderer> ().material.color = color;
		}
		if (this.GetComponent<Renderer> ().material.color.r > Rainbow2.red) {
			Color color = this.GetComponent<Renderer> ().material.color;
			color.r = this.GetComponent<Renderer> ().material.color.r - 0.01f;
			this.GetComponent<Renderer> ().material.color = color;
		}
		if (this.GetComponent<Renderer> ().material.color.g < Rainbow2.green) {
			Color color = this.GetComponent<Renderer> ().material.color;
			color.g = this.GetComponent<Renderer> ().material.color.g + 0.01f;
			this.GetComponent<Renderer> ().material.color = color;
		}
		if (this.GetComponent<Renderer> ().material.color.g > Rainbow2.green) {
			Color color = this.GetComponent<Renderer> ().material.color;
			color.g = this.GetComponent<Renderer> ().material.color.g - 0.01f;
			this.GetComponent<Renderer> ().material.color = color;
		}
		if (this.GetComponent<Renderer> ().material.color.b < Rainbow2.blue) {
			Color color = this.GetComponent<Renderer> ().material.color;
			color.b = this.GetComponent<Renderer> ().material.color.b + 0.01f;
			this.GetComponent<Renderer> ().material.color = color;
		}
		if (this.GetComponent<Renderer> ().material.color.b > Rainbow2.blue) {
			Color color = this.GetComponent<Renderer> ().material.color;
			color.b = this.GetComponent<Renderer> ().material.color.b - 0.01f;
			this.GetComponent<Renderer> ().material.color = color;
		}
	}
}
