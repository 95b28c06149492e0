/*
 * Load stores the mode and hands Build to Engine.Load, which calls it for level 0 and again
 * whenever Application.LoadLevel asks, so each level load rebuilds every object from scratch. Make
 * creates each object through the GameObject constructor, which adds it to Engine's roots, and
 * Prefab then takes the templates out of that list. Build fills the fields of MainScript, Score,
 * Spawner, color2 and ChangeColor directly in code.
 */
using System;
using UnityEngine;

/// <summary>
/// Builds the game's one scene as the editor's Inspector wires it: the camera with MainScript and
/// its children, the figure, and the prefabs kept out of the scene. Art and sounds are blank
/// placeholders with names.
/// </summary>
public static class Scene
{
	/// <summary>
	/// Build runs again on every level load and copies this into each new MainScript; Program.Step
	/// reads it as well.
	/// </summary>
	public static bool pcMode;

	/// <summary>Registers the builder, so Application.LoadLevel rebuilds through it, and loads level 0.</summary>
	public static void Load(bool pc)
	{
		pcMode = pc;
		Engine.Load(Build);
	}

	/// <summary>
	/// The parent is set before localPosition, so the offset counts from the parent: Score at (0,
	/// 3.5, 10) under the camera at (0, 0, -10) lands at world (0, 3.5, 0).
	/// </summary>
	static GameObject Make(string name, GameObject parent, float x, float y, float z, params Type[] components)
	{
		var go = new GameObject(name);
		if (parent != null)
		{
			go.transform.parent = parent.transform;
		}
		go.transform.localPosition = new Vector3(x, y, z);
		foreach (Type t in components)
		{
			go.AddComponent(t);
		}
		return go;
	}

	/// <summary>
	/// A sprite carries only its name, which is what the show command prints for a SpriteRenderer.
	/// </summary>
	static Sprite Art(string name) => new Sprite { name = name };

	static GameObject Prefab(GameObject go)
	{
		// Removing the root hides the whole template tree from Objects, Frame and Physics2D, while
		// Instantiate can still copy it.
		Engine.Prefab(go);
		return go;
	}

	static void Build(int level)
	{
		GameObject camera = Make("Main Camera", null, 0f, 0f, -10f, typeof(Camera), typeof(AudioSource), typeof(MainScript), typeof(RainbowChanger));
		// Camera.main finds only an active Camera with this tag, and Program.Point and the frame's
		// visibility check both go through it.
		camera.tag = "MainCamera";
		MainScript main = camera.GetComponent<MainScript>();
		GameObject score = Make("Score", camera, 0f, 3.5f, 10f, typeof(TextMesh), typeof(Score));
		score.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
		score.GetComponent<Score>().tm = score.GetComponent<TextMesh>();
		Make("High Score", camera, 0f, 4.3f, 10f, typeof(TextMesh), typeof(Score)).GetComponent<Score>().whichOne = 5;
		// A 3 by 1 box centred at world (0, -1) is hit for x from -1.5 to 1.5 and y from -1.5 to
		// -0.5.
		Make("Start", camera, 0f, -1f, 10f, typeof(BoxCollider2D), typeof(Animate)).GetComponent<BoxCollider2D>().size = new Vector2(3f, 1f);
		Make("Start2", camera, 0f, -2.5f, 10f, typeof(BoxCollider2D)).GetComponent<BoxCollider2D>().size = new Vector2(3f, 1f);
		GameObject volume = Make("Volume", camera, 2.3f, 4.3f, 10f, typeof(BoxCollider2D), typeof(SpriteRenderer));
		main.x1 = Make("x1", camera, -2.3f, 4.3f, 10f);
		main.x2 = Make("x2", camera, -2.3f, 4.3f, 10f);
		main.x3 = Make("x3", camera, -2.3f, 4.3f, 10f);
		main.lineHolder = Make("Lines", camera, 0f, 0f, 10f);
		main.particles = Make("Particles", camera, 0f, -5f, 10f);
		// Inactive parents make activeInHierarchy false for their children too, so Point and Frame
		// skip these trees until SetActive(true) is called on them.
		foreach (GameObject hidden in new[] { main.x1, main.x2, main.x3, main.lineHolder, main.particles })
		{
			hidden.SetActive(false);
		}
		// At world z 10 the background sorts behind the buttons at z 0 in Physics2D's
		// nearest-first order. Its 6 by 10 scale matches the view: half height 5 and half width 5
		// * 480 / 800 = 3.
		GameObject background = Make("Background", camera, 0f, 0f, 20f, typeof(BoxCollider2D), typeof(Renderer), typeof(changeColor2));
		background.transform.localScale = new Vector3(6f, 10f, 1f);
		Make("Rainbow", camera, 0f, 0f, 10f, typeof(Rainbow2));
		main.startGuy = Make("Figure", null, 0f, -3f, 0f, typeof(Streaker));

		main.cam = camera.GetComponent<Camera>();
		main.myAudio = camera.GetComponent<AudioSource>();
		main.scoreObj = score;
		main.volumeHolder = volume.GetComponent<SpriteRenderer>();
		main.volumeSprite1 = Art("volume on");
		main.volumeSprite2 = Art("volume off");
		main.point = new AudioClip { name = "point" };
		main.evil = new AudioClip { name = "evil" };
		main.start = new AudioClip { name = "start" };
		main.cheer = new AudioClip { name = "cheer" };
		main.PCMode = pcMode;
		main.flash = Prefab(Make("flash", null, 0f, 0f, 0f, typeof(Renderer), typeof(ScreenFlash)));
		main.ender = Prefab(Ender());
		main.starter = Prefab(Segment("starter"));
		GameObject big = Prefab(Segment("big")), medium = Prefab(Segment("medium")), skinny = Prefab(Segment("skinny"));
		// Every template, the starter included, gets the same three references; in a copy, a field
		// naming the copied template itself is remapped to that copy, and the others keep naming
		// the templates.
		foreach (GameObject segment in new[] { main.starter, big, medium, skinny })
		{
			Spawner spawner = segment.GetComponent<Spawner>();
			spawner.big = big;
			spawner.medium = medium;
			spawner.skinny = skinny;
		}
	}

	/// <summary>A segment 4 high: its spawner, its top, two "point" pickups and an "Evil" block.</summary>
	static GameObject Segment(string name)
	{
		GameObject segment = Make(name, null, 0f, 0f, 0f, typeof(Spawner));
		// The top sits 4 up, the segment's height; pickups at 1 and 3 and the block at 2 fill it.
		segment.GetComponent<Spawner>().top = Make("top", segment, 0f, 4f, 0f).transform;
		foreach (float y in new[] { 1f, 3f })
		{
			GameObject pickup = Make("point", segment, 0f, y, 0f, typeof(BoxCollider2D), typeof(SpriteRenderer));
			pickup.tag = "point";
			pickup.transform.localScale = new Vector3(0.5f, 0.5f, 1f);
		}
		GameObject block = Make("Evil", Make("Block", segment, 0f, 2f, 0f), 0f, 0f, 0f, typeof(BoxCollider2D), typeof(SpriteRenderer), typeof(RandomRotate), typeof(color2));
		block.tag = "Evil";
		color2 colors = block.GetComponent<color2>();
		for (int i = 1; i <= 21; i++)
		{
			// tex1 to tex21 are filled by name through reflection; if one of those public fields
			// did not exist, GetField would return null and SetValue would throw.
			typeof(color2).GetField("tex" + i).SetValue(colors, Art("block" + i));
		}
		return segment;
	}

	/// <summary>The end-of-run panel: its buttons, and the best and last scores coloured by ChangeColor.</summary>
	static GameObject Ender()
	{
		GameObject ender = Make("ender", null, 0f, 0f, 0f, typeof(ChangeColor));
		string[] buttons = { "Submit", "Retry", "Scores", "Medals", "Rate", "More Games", "Follow Twitter", "Share", "Share Twitter" };
		for (int i = 0; i < buttons.Length; i++)
		{
			// i % 3 - 1 gives columns -1, 0, 1 (x -1.8, 0, 1.8) and integer i / 3 gives rows at y
			// 1, -0.5, -2; "Medals", i = 4, sits at (0, -0.5).
			GameObject button = Make(buttons[i], ender, (i % 3 - 1) * 1.8f, 1f - i / 3 * 1.5f, 0f, typeof(BoxCollider2D));
			button.GetComponent<BoxCollider2D>().size = new Vector2(1.6f, 0.8f);
			if (buttons[i] == "Share Twitter")
			{
				// Only this button gets a ShareTwitter, so a twitterCall message sent to it has a
				// receiver.
				button.AddComponent<ShareTwitter>();
			}
		}
		GameObject best = Make("Best", ender, -1f, 2.5f, 0f, typeof(TextMesh), typeof(Renderer), typeof(Score));
		GameObject last = Make("Last", ender, 1f, 2.5f, 0f, typeof(TextMesh), typeof(Renderer), typeof(Score));
		best.GetComponent<Score>().whichOne = 2;
		last.GetComponent<Score>().whichOne = 3;
		ender.GetComponent<ChangeColor>().number1 = best;
		ender.GetComponent<ChangeColor>().number2 = last;
		return ender;
	}
}
