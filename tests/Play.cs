// Drives the start's own scenes through the engine's frame loop and keeps the screen it prints.
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Play
{
	public readonly StringWriter screen = new StringWriter();
	public readonly string prefs = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid().ToString("N") + ".txt");

	// A fresh game: Data as at program start, seed 0, its own PlayerPrefs file; prefs lines such as
	// "Clear=1" are written there first.
	public Play(params string[] prefLines)
	{
		foreach (FieldInfo f in typeof(Data).GetFields(BindingFlags.Static | BindingFlags.Public))
		{
			f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
		}
		if (prefLines.Length > 0) File.WriteAllLines(prefs, prefLines);
		Engine.Reset(0, prefs);
		Engine.output = screen;
		Scenes.Register();
	}

	public Play Load(string scene) { Engine.Load(scene); return this; }

	// Keys as in a --keys file, times counted from now.
	public Play Keys(params string[] lines)
	{
		for (int i = 0; i < lines.Length; i++)
		{
			string[] parts = lines[i].Split(' ');
			Engine.Press(parts[1], Engine.time + float.Parse(parts[0], System.Globalization.CultureInfo.InvariantCulture), parts.Length > 2 ? float.Parse(parts[2], System.Globalization.CultureInfo.InvariantCulture) : 0f);
		}
		return this;
	}

	public Play Run(float seconds) { Engine.Run(seconds); return this; }

	public string Text { get { return screen.ToString(); } }

	// Runs until the screen shows the text, for at most the given seconds.
	public bool Until(string text, float seconds)
	{
		return RunUntil(() => Text.Contains(text), seconds);
	}

	public string Prefs { get { return File.Exists(prefs) ? File.ReadAllText(prefs) : ""; } }

	// A floor loaded with the given lives, run until the Uncle has appeared.
	public static Play OnFloor(int floor, int life)
	{
		Play play = new Play();
		Data.floor = floor;
		Data.life = life;
		play.Load("Floor");
		Assert.True(play.Until("+ Uncle ", 5f));
		return play;
	}

	public static bool RunUntil(Func<bool> done, float seconds)
	{
		int end = Engine.frame + (int)(seconds * 60);
		while (Engine.frame < end && !done()) Engine.Frame();
		return done();
	}

	// Runs until the screen shows one of the texts after position mark, for at most the given seconds.
	public static bool UntilAfter(Play play, int mark, float seconds, params string[] texts)
	{
		int end = Engine.frame + (int)(seconds * 60);
		for (; ; Engine.Frame())
		{
			foreach (string text in texts)
			{
				if (play.Text.IndexOf(text, mark, StringComparison.Ordinal) >= 0) return true;
			}
			if (Engine.frame >= end) return false;
		}
	}

	public static void InOrder(string text, params string[] steps)
	{
		int at = 0;
		foreach (string step in steps)
		{
			at = text.IndexOf(step, at, StringComparison.Ordinal);
			Assert.True(at >= 0, step);
		}
	}

	public static int Count(string text, string what)
	{
		return text.Split(new[] { what }, StringSplitOptions.None).Length - 1;
	}
}
