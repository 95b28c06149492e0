// Stand-in for the Anti-Cheat Toolkit's ObscuredPrefs (namespace CodeStage.AntiCheat.ObscuredTypes): whole numbers
// kept as plain "key=value" lines in a text file, so they last between runs. No obscuring.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace CodeStage.AntiCheat.ObscuredTypes
{
	public static class ObscuredPrefs
	{
		/// <summary>The file, relative to the working folder unless the host points it elsewhere.</summary>
		public static string path = "prefs.txt";

		/// <summary>0 when the key is missing.</summary>
		public static int GetInt(string key) => Read().GetValueOrDefault(key);

		public static void SetInt(string key, int value)
		{
			Dictionary<string, int> prefs = Read();
			prefs[key] = value;
			File.WriteAllLines(path, prefs.Select(p => p.Key + "=" + p.Value));
		}

		static Dictionary<string, int> Read() => File.Exists(path)
			? File.ReadAllLines(path).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
			: new Dictionary<string, int>();
	}
}
