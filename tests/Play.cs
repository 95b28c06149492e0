using System;
using System.IO;
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Xunit;

// The engine stand-in is one static world, so the tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts a fresh program run on an empty prefs file, loads the example's scene and types
/// the example's commands into it, reading what it prints.
/// </summary>
public abstract class Play : IDisposable
{
	readonly TextWriter console = Console.Out;
	readonly StringWriter output = new StringWriter();

	protected Play()
	{
		ObscuredPrefs.path = Path.GetTempFileName();
		MainScript.doOnlyOnce = false;
		MainScript.movementOn = false;
		MainScript.score = 0;
		MainScript.adderScore = false;
		GooglePlayConnection.State = GPConnectionState.STATE_DISCONNECTED;
		AudioListener.volume = 1f;
		UnityEngine.Random.source = new System.Random(1);
		// Twice, so no release is left over from the test before.
		Input.Pointer(Vector3.zero, false);
		Input.Pointer(Vector3.zero, false);
		Console.SetOut(output);
	}

	/// <summary>Runs the commands and returns what was printed since the last call.</summary>
	protected string Run(params string[] commands)
	{
		foreach (string command in commands)
		{
			Program.Run(command);
		}
		string printed = output.ToString();
		output.GetStringBuilder().Clear();
		return printed;
	}

	protected static GameObject Find(string name) => Engine.Objects().FirstOrDefault(go => go.name == name);

	protected static MainScript Main => Camera.main.GetComponent<MainScript>();

	protected static Vector3 Camera0 => Camera.main.transform.position;

	public void Dispose()
	{
		Console.SetOut(console);
		File.Delete(ObscuredPrefs.path);
	}
}
