// The scenes the scripts were written for, built as code: each registers a builder with the engine.
using System;
using System.Globalization;
using UnityEngine;

public static partial class Scenes
{
	public static void Register()
	{
		Engine.status = Status;
		Engine.scenes["Boot"] = Boot;
		Engine.scenes["Standard"] = StandardScene;
		Engine.scenes["Title"] = TitleScene;
		Engine.scenes["Floor"] = FloorScene;
		Engine.scenes["Ending"] = EndingScene;
	}

	static void Boot()
	{
		new GameObject("Data").AddComponent<Data>();
	}

	// The status line printed every second: Data's values and the player.
	public static void Status()
	{
		GameObject player = GameObject.FindWithTag("Player");
		string who = "-";
		if (player != null)
		{
			exSprite sp = player.GetComponent<exSprite>();
			who = Engine.Round(player.transform.position.x) + " " + Engine.Round(player.transform.position.y) + " " + (sp == null ? "-" : sp.shown);
		}
		Engine.Print(string.Format(CultureInfo.InvariantCulture,
			"= floor {0} cycle {1} life {2} score {3} top {4} hp {5} enemy {6} time {7:00}:{8:00}.{9:00} player {10}",
			Data.floor, Data.cycle, Data.life, Engine.Round(Data.score), Engine.Round(Data.topScore), Engine.Round(Data.playerHP), Engine.Round(Data.enemyHP),
			Data.timeM, Data.timeS, Math.Floor(Data.timeF), who));
	}
}
