/*
 * On start, gives this object a random sprite from the assigned set and tints its material with
 * RainbowChanger's current red, green and blue. It then removes this component, so the choice is
 * made once and the object keeps its look.
 */
using UnityEngine;

public class color2 : MonoBehaviour
{
	public Sprite tex1;
	public Sprite tex2;
	public Sprite tex3;
	public Sprite tex4;
	public Sprite tex5;
	public Sprite tex6;
	public Sprite tex7;
	public Sprite tex8;
	public Sprite tex9;
	public Sprite tex10;
	public Sprite tex11;
	public Sprite tex12;
	public Sprite tex13;
	public Sprite tex14;
	public Sprite tex15;
	public Sprite tex16;
	public Sprite tex17;
	public Sprite tex18;
	public Sprite tex19;
	public Sprite tex20;
	public Sprite tex21;
	public SpriteRenderer myRenderer;

	public void Start() {
		myRenderer = GetComponent<SpriteRenderer>();
		// The integer overload excludes its upper bound, so random runs from 1 to 17.
		int random = Random.Range (1, 18);
		if (random == 1)
			myRenderer.sprite = tex1;
		else if (random == 2)
			myRenderer.sprite = tex2;
		else if (random == 3)
			myRenderer.sprite = tex3;
		else if (random == 4)
			myRenderer.sprite = tex4;
		else if (random == 5)
			myRenderer.sprite = tex5;
		else if (random == 6)
			myRenderer.sprite = tex6;
		else if (random == 7)
			myRenderer.sprite = tex7;
		else if (random == 8)
			myRenderer.sprite = tex8;
		else if (random == 9)
			myRenderer.sprite = tex9;
		else if (random == 10)
			myRenderer.sprite = tex10;
		else if (random == 11)
			myRenderer.sprite = tex11;
		else if (random == 12)
			myRenderer.sprite = tex12;
		else if (random == 13)
			myRenderer.sprite = tex13;
		else if (random == 14)
			myRenderer.sprite = tex14;
		else if (random == 15)
			myRenderer.sprite = tex15;
		else if (random == 16)
			myRenderer.sprite = tex16;
		else if (random == 17)
			myRenderer.sprite = tex17;
		else if (random == 18)
			myRenderer.sprite = tex18;
		else if (random == 19)
			myRenderer.sprite = tex19;
		else if (random == 20)
			myRenderer.sprite = tex20;
		else if (random == 21)
			myRenderer.sprite = tex21;

		// Color is a struct copied out of the material, so each channel change is written back.
		// Reading it again before each edit keeps the channels already set.
		Color color = this.GetComponent<Renderer> ().material.color;
		color.r = RainbowChanger.red;
		this.GetComponent<Renderer> ().material.color = color;
		color = this.GetComponent<Renderer> ().material.color;
		color.g = RainbowChanger.green;
		this.GetComponent<Renderer> ().material.color = color;
		color = this.GetComponent<Renderer> ().material.color;
		color.b = RainbowChanger.blue;
		this.GetComponent<Renderer> ().material.color = color;
		// Destroying this component rather than gameObject leaves the sprite and tint in place and
		// stops any further work by this script.
		Destroy (this);
	}
}
