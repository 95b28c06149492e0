/*
 * Steps the static red, green and blue through a fixed table of 32 entries, one entry per rgbSlide
 * call, copying the previous values into red2, green2 and blue2 first so a caller has both old and
 * new. counter picks the entry and wraps from 32 back to 1. Start seeds the statics with entry 1's
 * values and begins the cycle at entry 16.
 */
using System;
using UnityEngine;

[Serializable]
public class Rainbow2 : MonoBehaviour
{
	/// <summary>
	/// Static, so every Rainbow2 instance reads and writes the same current values; RainbowChanger
	/// keeps a separate set.
	/// </summary>
	[NonSerialized]
	public static float red;

	[NonSerialized]
	public static float green;

	[NonSerialized]
	public static float blue;

	/// <summary>
	/// The values held before the latest rgbSlide call.
	/// </summary>
	public float red2;

	public float green2;

	public float blue2;

	/// <summary>
	/// Next table entry to apply, 1 to 32; Start overwrites any serialized value.
	/// </summary>
	public float counter;

	public virtual void Start()
	{
		red = 0.9490196f;
		green = 0.42352942f;
		blue = 0.30980393f;
		counter = 16f;
		// Trace: after this call red2, green2 and blue2 hold entry 1, red, green and blue hold
		// entry 16, and counter is 17.
		rgbSlide();
	}

	public virtual void rgbSlide()
	{
		red2 = red;
		green2 = green;
		blue2 = blue;
		// Only the whole numbers 1 to 32 match; any other counter leaves the values unchanged and
		// is just incremented.
		if (counter == 1f)
		{
			red = 0.9490196f;
			green = 0.42352942f;
			blue = 0.30980393f;
		}
		else if (counter == 2f)
		{
			red = 0.9607843f;
			green = 0.5686275f;
			blue = 0.39215687f;
		}
		else if (counter == 3f)
		{
			red = 0.9764706f;
			green = 0.6784314f;
			blue = 0.5058824f;
		}
		else if (counter == 4f)
		{
			red = 0.9843137f;
			green = 0.7254902f;
			blue = 0.52156866f;
		}
		else if (counter == 5f)
		{
			red = 0.99215686f;
			green = 0.7764706f;
			blue = 0.5372549f;
		}
		else if (counter == 6f)
		{
			red = 0.99607843f;
			green = 0.8627451f;
			blue = 0.5686275f;
		}
		else if (counter == 7f)
		{
			red = 1f;
			green = 0.96862745f;
			blue = 0.6f;
		}
		else if (counter == 8f)
		{
			red = 0.88235295f;
			green = 0.92156863f;
			blue = 0.6039216f;
		}
		else if (counter == 9f)
		{
			red = 0.76862746f;
			green = 0.8745098f;
			blue = 0.60784316f;
		}
		else if (counter == 10f)
		{
			red = 0.7058824f;
			green = 0.8509804f;
			blue = 0.60784316f;
		}
		else if (counter == 11f)
		{
			red = 0.6392157f;
			green = 0.827451f;
			blue = 0.6117647f;
		}
		else if (counter == 12f)
		{
			red = 0.5686275f;
			green = 0.80784315f;
			blue = 0.6117647f;
		}
		else if (counter == 13f)
		{
			red = 0.50980395f;
			green = 0.7921569f;
			blue = 0.6117647f;
		}
		else if (counter == 14f)
		{
			red = 0.49411765f;
			green = 0.79607844f;
			blue = 0.69803923f;
		}
		else if (counter == 15f)
		{
			red = 0.47843137f;
			green = 0.8f;
			blue = 0.78431374f;
		}
		else if (counter == 16f)
		{
			red = 0.45490196f;
			green = 0.8039216f;
			blue = 0.8745098f;
		}
		else if (counter == 17f)
		{
			red = 0.42745098f;
			green = 0.8117647f;
			blue = 0.9647059f;
		}
		else if (counter == 18f)
		{
			red = 0.45490196f;
			green = 0.7254902f;
			blue = 0.8980392f;
		}
		else if (counter == 19f)
		{
			red = 0.49019608f;
			green = 0.654902f;
			blue = 0.8509804f;
		}
		else if (counter == 20f)
		{
			red = 0.5019608f;
			green = 0.654902f;
			blue = 0.8509804f;
		}
		else if (counter == 21f)
		{
			red = 0.5137255f;
			green = 0.6156863f;
			blue = 0.81960785f;
		}
		else if (counter == 22f)
		{
			red = 0.5137255f;
			green = 0.5764706f;
			blue = 0.7921569f;
		}
		else if (counter == 23f)
		{
			red = 0.5294118f;
			green = 0.5058824f;
			blue = 0.7411765f;
		}
		else if (counter == 24f)
		{
			red = 0.5686275f;
			green = 0.5137255f;
			blue = 0.7411765f;
		}
		else if (counter == 25f)
		{
			red = 0.6313726f;
			green = 0.5254902f;
			blue = 0.74509805f;
		}
		else if (counter == 26f)
		{
			red = 0.68235296f;
			green = 0.5411765f;
			blue = 0.74509805f;
		}
		else if (counter == 27f)
		{
			red = 0.7411765f;
			green = 0.54901963f;
			blue = 0.7490196f;
		}
		else if (counter == 28f)
		{
			red = 0.8627451f;
			green = 0.57254905f;
			blue = 0.7529412f;
		}
		else if (counter == 29f)
		{
			red = 0.95686275f;
			green = 0.6039216f;
			blue = 0.75686276f;
		}
		else if (counter == 30f)
		{
			red = 0.95686275f;
			green = 0.6f;
			blue = 0.68235296f;
		}
		else if (counter == 31f)
		{
			red = 0.9607843f;
			green = 0.59607846f;
			blue = 0.6156863f;
		}
		else if (counter == 32f)
		{
			red = 0.9607843f;
			green = 0.59607846f;
			blue = 0.56078434f;
			// Set to 0 so the increment below makes the next call use entry 1.
			counter = 0f;
		}
		// Advances to the next entry for the following call.
		counter += 1f;
	}
}
