using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// The start: does the engine's host part. Builds the scene, then runs one command a line from
/// standard input: down T, move T, up, tap T, wait S, show T.
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		Scene.Load(args.Contains("pc"));
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			Run(line);
		}
	}

	public static void Run(string line)
	{
		string[] words = line.Trim().Split(' ', 2);
		string target = words.Length > 1 ? words[1] : "";
		switch (words[0])
		{
			case "down":
			case "move":
				Point(target);
				break;
			case "up":
				Input.Pointer(Input.mousePosition, false);
				Step();
				break;
			case "tap":
				if (Point(target))
				{
					Run("up");
				}
				break;
			case "wait":
				for (int n = (int)Math.Round(float.Parse(target, System.Globalization.CultureInfo.InvariantCulture) / Time.deltaTime); n > 0; n--)
				{
					Step();
				}
				break;
			case "show":
				foreach (GameObject go in Named(target))
				{
					Console.WriteLine("show " + go.name + " at " + go.transform.position + " scale " + go.transform.localScale + " active " + go.activeInHierarchy + Looks(go));
				}
				break;
			case "":
				break;
			default:
				Console.WriteLine("unknown command: " + line);
				break;
		}
	}

	static IEnumerable<GameObject> Named(string target) => Engine.Objects().Where(go => go.name == target || go.tag == target);

	static string Looks(GameObject go)
	{
		string looks = go.GetComponent<TextMesh>() is TextMesh text ? " text \"" + text.text + "\"" : "";
		looks += go.GetComponent<SpriteRenderer>() is SpriteRenderer sprite ? " sprite " + sprite.sprite?.name : "";
		return looks + (go.GetComponent<Renderer>() is Renderer renderer ? " colour " + renderer.sharedMaterial.color : "");
	}

	/// <summary>Puts the held pointer on the active object on screen named or tagged target that is nearest the
	/// screen's centre, and runs a frame.</summary>
	static bool Point(string target)
	{
		Camera cam = Camera.main;
		Vector3 centre = new Vector3(Camera.pixelWidth / 2f, Camera.pixelHeight / 2f, 0f);
		Vector3[] spots = Named(target).Where(go => go.activeInHierarchy).Select(go => cam.WorldToScreenPoint(go.transform.position))
			.Where(p => p.x >= 0f && p.x <= Camera.pixelWidth && p.y >= 0f && p.y <= Camera.pixelHeight)
			.OrderBy(p => (p - centre).magnitude).ToArray();
		if (spots.Length == 0)
		{
			Console.WriteLine("no " + target + " on screen");
			return false;
		}
		Input.Pointer(new Vector3(spots[0].x, spots[0].y, 0f), true);
		Step();
		return true;
	}

	/// <summary>One frame; in PC mode, stands in for the desktop reader of the score MainScript publishes.</summary>
	static void Step()
	{
		Engine.Frame();
		if (Scene.pcMode && MainScript.adderScore)
		{
			MainScript.adderScore = false;
			Console.WriteLine("PC score: " + MainScript.addScore + " (" + MainScript.addScore2 + ")");
		}
	}
}
