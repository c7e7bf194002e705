// The start: builds the game's scenes on the engine stand-in, loads Boot and runs frames, printing
// the screen (README).
using System;
using System.Globalization;
using System.IO;
using UnityEngine;

public static class Program
{
	public static int Main(string[] args)
	{
		float seconds = 60f;
		int seed = 0;
		string prefs = "playerprefs.txt";
		string keyFile = null;
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			if (args[i] == "--keys") keyFile = args[i + 1];
			else if (args[i] == "--seconds") seconds = float.Parse(args[i + 1], CultureInfo.InvariantCulture);
			else if (args[i] == "--seed") seed = int.Parse(args[i + 1], CultureInfo.InvariantCulture);
			else if (args[i] == "--prefs") prefs = args[i + 1];
			else { Console.Error.WriteLine("unknown option " + args[i]); return 2; }
		}
		Engine.Reset(seed, prefs);
		if (keyFile != null) ReadKeys(File.ReadAllLines(keyFile));
		Scenes.Register();
		Engine.Load("Boot");
		Engine.Run(seconds);
		Scenes.Status();
		return 0;
	}

	// One key a line: SECONDS KEY [HOLD]; '#' starts a comment.
	public static void ReadKeys(string[] lines)
	{
		foreach (string line in lines)
		{
			string text = line.Split('#')[0].Trim();
			if (text.Length == 0) continue;
			string[] parts = text.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
			float hold = parts.Length > 2 ? float.Parse(parts[2], CultureInfo.InvariantCulture) : 0f;
			Engine.Press(parts[1], float.Parse(parts[0], CultureInfo.InvariantCulture), hold);
		}
	}
}
