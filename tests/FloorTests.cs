/*
 * Exercises the Floor scene through the Play harness: each test builds a fresh Play, sets Data
 * fields, loads "Floor", then advances frames with Run, Until and RunUntil while scripted keys
 * play. Assertions read either the printed screen text, where lines such as "+ Uncle" and "-
 * PauseScreen" mark objects coming and going and "load" lines mark scene changes, or the live
 * objects and Data fields. Alone switches off respawning and removes enemies, so movement,
 * clearing and HUD checks run with only the Uncle moving.
 */
using System;
using UnityEngine;
using Xunit;
using static Play;

public class FloorTests
{
	// A game on the given floor, as the Title or the last floor leaves it.
	static Play Floor(int floor, int cycle, bool opening)
	{
		// Data is set only after new Play(), because the constructor resets every public static
		// Data field to its default and would wipe earlier values.
		Play play = new Play();
		Data.floor = floor;
		Data.life = 3;
		Data.cycle = cycle;
		Data.opening = opening;
		// No frames have run yet; callers advance time themselves.
		return play.Load("Floor");
	}

	// Leaves the Uncle alone on the floor: no more spawns, and the enemies and bosses already there gone.
	static void Alone(Play play)
	{
		// Respawning goes off first so the objects destroyed below are not replaced by new spawns.
		GameObject.Find("EnemyRespawn").GetComponent<EnemyRespawn>().active = false;
		foreach (string tag in new[] { "Enemy", "Catcher" })
		{
			// Unity's Destroy takes effect at the end of the frame, so the short run below lets
			// the removals finish before anything is measured.
			foreach (GameObject go in GameObject.FindGameObjectsWithTag(tag)) UnityEngine.Object.Destroy(go);
		}
		play.Run(0.02f);
	}

	/// <summary>
	/// Looked up on every access, so it reads null before the Uncle appears, which one test
	/// asserts.
	/// </summary>
	static GameObject Uncle { get { return GameObject.FindWithTag("Player"); } }
	static float CameraX { get { return GameObject.Find("Main Camera").transform.position.x; } }

	static bool Shows(string objectName, string sprite)
	{
		GameObject go = GameObject.Find(objectName);
		// A missing object gives false instead of throwing, so this can be polled before the
		// object exists.
		return go != null && go.GetComponent<exSprite>().index == exAtlas.blank.GetIndexByName(sprite);
	}

	[Fact]
	public void NewGameFloorOneOpensWithTheFamilyThenReadyAndTheUncleComesIn()
	{
		Play play = Floor(1, 0, true);
		Assert.True(play.Until("+ OpFamily", 2f));
		play.Run(2f);
		Transform family = GameObject.Find("OpFamily").transform;
		Assert.True(family.Find("OpTextHusband").gameObject.activeSelf);
		Assert.False(family.Find("OpTextFather").gameObject.activeSelf);
		play.Run(0.75f);
		Assert.False(family.Find("OpTextHusband").gameObject.activeSelf);
		Assert.True(family.Find("OpTextFather").gameObject.activeSelf);

		// Polls for up to 10 seconds, that is 600 frames at RunUntil's 60 per second.
		Assert.True(RunUntil(() => Shows("TextFloor", "TextReady"), 10f));
		Assert.Null(Uncle);
		// The trailing space keeps this from matching longer names such as "+ UncleColKick".
		Assert.True(play.Until("+ Uncle ", 3f));
		play.Run(0.1f);
		Assert.Equal("Uncle", Uncle.name);
		Assert.True(GameObject.Find("EnemyRespawn").GetComponent<EnemyRespawn>().active);
		Assert.True(GameObject.Find("UIFloor1").GetComponent<UIFloor>().active);
		// StartUncle enters at x 4290, and the playable Uncle then replaces it at 3952.
		InOrder(play.Text, "load Floor", "+ OpFamily", "+ SndOpening", "- OpFamily", "+ TextFloor", "- SndOpening", "+ StartUncle 4290 -80",
			"- StartUncle", "+ Uncle 3952 -80", "+ BgmFloor");
	}

	[Fact]
	public void OpeningsOnlyOnAFirstVisitAndExtraFloorsRunIn()
	{
		// A first visit to floor 8 shows exOpEnemy with its help child, and only after that the
		// StartUncle at 4290.
		Play play = Floor(8, 0, true);
		Assert.True(play.Until("+ exOpEnemy", 2f));
		Assert.DoesNotContain("StartUncle", play.Text);
		Assert.NotNull(GameObject.Find("exOpEnemy").transform.Find("ExOpHelp").GetComponent<ExOpHelp>());
		Assert.True(play.Until("+ StartUncle 4290 -80", 10f));

		// Without an opening, StartUncle appears straight away at 4072 and walks in; on floor 10
		// of cycle 1 it appears at 4208 and runs in, leaving Data.opening true.
		play = Floor(1, 0, false);
		play.Run(0.1f);
		Assert.Contains("+ StartUncle 4072 -80", play.Text);
		Assert.Contains("+ TextFloor", play.Text);
		StartUncle walker = GameObject.Find("StartUncle").GetComponent<StartUncle>();
		Assert.Equal(walker.walk, walker.state);

		play = Floor(10, 1, true);
		play.Run(0.1f);
		Assert.Contains("+ StartUncle 4208 -80", play.Text);
		StartUncle runner = GameObject.Find("StartUncle").GetComponent<StartUncle>();
		Assert.Equal(runner.run, runner.state);
		Assert.True(Data.opening);
	}

	[Fact]
	public void TheUncleWalksTurnsSquatsJumpsAndMakesEveryAttackBox()
	{
		Play play = Floor(2, 0, false);
		Assert.True(play.Until("+ Uncle ", 5f));
		Alone(play);
		play.Run(0.1f);
		Assert.Equal(32f, Uncle.transform.position.x);

		// Holding d for 1 s moves the Uncle from 32 to 152, which is 120 units per second; the
		// camera follows to 152.5.
		play.Keys("0 d 1").Run(1.1f);
		Assert.Equal(152f, Uncle.transform.position.x);
		Assert.Equal(152.5f, CameraX);

		play.Keys("0 a").Run(0.1f);
		Assert.Equal(-1f, Uncle.transform.localScale.x);

		// Holding s for 0.3 s squats and shrinks the collider to height 48; the further 0.3 s runs
		// past the release.
		play.Keys("0 s 0.3").Run(0.2f);
		Uncle uncle = Uncle.GetComponent<Uncle>();
		Assert.Equal(uncle.squat, uncle.state);
		Assert.Equal(48f, uncle.uncleCol.size.y);
		play.Run(0.3f);

		float top = -80f;
		play.Keys("0 w");
		// The predicate always returns false, so it only samples the highest y on each frame for
		// 1.5 s: the jump peaks at -32, 48 above the ground at -80, and lands back there.
		RunUntil(() => { top = Math.Max(top, Uncle.transform.position.y); return false; }, 1.5f);
		Assert.Equal(-32f, top);
		Assert.Equal(-80f, Uncle.transform.position.y);

		// Later checks read only text printed after this mark.
		int from = play.Text.Length;
		// The timeline gives a standing kick (j) and punch (k), both while squatting on held s,
		// and both again after each jump (w).
		play.Keys("0 j", "0.5 k", "1 s 1", "1.2 j", "1.6 k", "2.5 w", "2.6 j", "3.5 w", "3.55 k").Run(4.5f);
		string text = play.Text.Substring(from);
		foreach (string box in new[] { "UncleColKick", "UncleColPunch", "UncleColSquatKick", "UncleColSquatPunch", "UncleColJumpKick", "UncleColJumpPunch" })
		{
			// The space and the newline bound the name, so each pair matches exactly that box
			// appearing and then going.
			InOrder(text, "+ " + box + " ", "- " + box + "\n");
		}
		InOrder(text, "+ UncleColJumpKick 118 -32", "+ UncleColJumpPunch 126 -32");
	}

	[Fact]
	public void ComboWindowAndCameraBorders()
	{
		Play play = Floor(2, 0, false);
		Assert.True(play.Until("+ Uncle ", 5f));
		Alone(play);
		int from = play.Text.Length;
		// Two kicks 0.05 s apart yield one kick box, while two punches 0.15 s apart yield two.
		play.Keys("0.1 j", "0.15 j").Run(0.6f);
		Assert.Equal(1, Count(play.Text.Substring(from), "+ UncleColKick"));
		from = play.Text.Length;
		play.Keys("0.1 k", "0.25 k").Run(0.8f);
		Assert.Equal(2, Count(play.Text.Substring(from), "+ UncleColPunch"));

		play.Keys("0 a 0.5").Run(0.6f);
		// Half a second left moves 32 to -28, the same 120 per second, and the camera stays at
		// 32.5.
		Assert.Equal(-28f, Uncle.transform.position.x);
		Assert.Equal(32.5f, CameraX);
		play.Keys("0 a 3").Run(3.1f);
		// Three more seconds at 120 per second would reach -388; stopping at -262 shows a left
		// limit, and the camera does not follow and no clear starts.
		Assert.Equal(-262f, Uncle.transform.position.x);
		Assert.Equal(32.5f, CameraX);
		Assert.DoesNotContain("ClearUncle", play.Text);
	}

	[Fact]
	public void ReachingTheEndClearsTheFloorTurnsHpIntoScoreAndGoesOnThroughTheHelpScreen()
	{
		Play play = Floor(2, 0, false);
		Assert.True(play.Until("+ Uncle ", 5f));
		Alone(play);
		play.Keys("0 d 34");
		// Holding d for 34 s walks to the end, where the clear sequence starts at x 4006.
		Assert.True(play.Until("+ ClearUncle 4006 -80", 35f));
		Assert.True(play.Until("+ SndScore", 10f));
		Assert.Equal(3984.5f, CameraX);
		// The score is still 0 when the score sound starts and is 10000 once floor 6 is set.
		Assert.Equal(0f, Data.score);
		Assert.True(RunUntil(() => Data.floor == 6, 15f));
		Assert.Equal(10000f, Data.score);
		InOrder(play.Text, "+ ClearUncle", "- BgmFloor", "+ SndFootStepB", "- ClearUncle", "+ SndScore", "- SndScore", "+ FadeOut", "load Floor");

		play.Run(0.1f);
		Assert.Null(GameObject.Find("TileCeiling"));
		Assert.Null(GameObject.Find("UI"));
		Assert.Null(GameObject.Find("Black"));
		// Floor 6 loads without ceiling, UI or Black, then moves on to floor 3 after the help
		// screen.
		Assert.True(RunUntil(() => Data.floor == 3, 12f));
		// Slicing from the last help screen keeps earlier text out of the laugh count and the
		// order check.
		string help = play.Text.Substring(play.Text.LastIndexOf("+ HelpTextSaveFamily", StringComparison.Ordinal));
		Assert.Equal(3, Count(help, "+ SndBossLaugh"));
		InOrder(help, "+ HelpTextHelp", "+ HelpWife", "+ HelpSon", "+ HelpUncle", "+ HelpTextWifeSon", "+ FadeOut", "load Floor");
	}

	[Fact]
	public void EachFloorLeadsToTheNextByTheMap()
	{
		// Each row pairs a floor with the floor that follows it.
		int[,] map = { { 1, 2 }, { 2, 6 }, { 6, 3 }, { 3, 4 }, { 4, 7 }, { 7, 5 }, { 8, 9 }, { 9, 13 }, { 13, 10 }, { 10, 11 }, { 11, 14 }, { 14, 12 } };
		for (int i = 0; i < map.GetLength(0); i++)
		{
			Floor(map[i, 0], 0, false).Run(0.1f);
			// Sending FadeOutFinish straight to the camera skips play and triggers the move to the
			// next floor.
			GameObject.Find("Main Camera").SendMessage("FadeOutFinish");
			Assert.True(RunUntil(() => Data.floor != map[i, 0], 0.5f), "from " + map[i, 0]);
			Assert.Equal(map[i, 1], Data.floor);
		}
		foreach (int last in new[] { 5, 12, 15 })
		{
			Floor(last, 0, false).Run(0.1f);
			GameObject.Find("Main Camera").SendMessage("FadeOutFinish");
			Assert.True(RunUntil(() => Application.loadedLevelName != "Floor", 0.5f));
			Assert.Equal(last == 15 ? "Title" : "Ending", Application.loadedLevelName);
			// Floors 5 and 12 lead to Ending and keep Data.floor, while 15 returns to Title with
			// Data.floor at 0.
			Assert.Equal(last == 15 ? 0 : last, Data.floor);
		}
	}

	[Fact]
	public void PauseStopsTimeAndControlAndEscapeReturnsToTitle()
	{
		Play play = Floor(2, 0, false);
		Assert.True(play.Until("+ Uncle ", 5f));
		Alone(play);
		// Space at 0.1 s pauses, so d held from 0.3 s leaves the Uncle at 32 with the time scale
		// at 0.
		play.Keys("0.1 space", "0.3 d 0.5").Run(1f);
		Assert.Equal(0f, Time.timeScale);
		Assert.NotNull(GameObject.Find("PauseScreen"));
		Assert.Equal(32f, Uncle.transform.position.x);

		// p resumes, and d held for 0.5 s moves 32 to 92.
		play.Keys("0 p", "0.2 d 0.5").Run(1f);
		Assert.Equal(1f, Time.timeScale);
		Assert.Null(GameObject.Find("PauseScreen"));
		Assert.Equal(92f, Uncle.transform.position.x);

		// keypad0 opens the pause screen again, and escape leaves to Title with the time scale
		// back at 1.
		play.Keys("0 keypad0", "0.5 escape").Run(0.6f);
		Assert.Equal(1f, Time.timeScale);
		Assert.True(RunUntil(() => Application.loadedLevelName == "Title", 2f));
		Assert.Equal(0, Data.floor);
		// The second "+ PauseScreen" is searched for only after the "- PauseScreen", so this shows
		// two separate pauses.
		InOrder(play.Text, "+ PauseScreen", "- PauseScreen", "+ PauseScreen", "- BgmFloor", "+ FadeOut", "load Title");
	}

	[Fact]
	public void HudFollowsData()
	{
		Play play = new Play();
		Data.floor = 3;
		Data.life = 3;
		Data.cycle = 2;
		Data.score = 19950;
		Data.topScore = 30000;
		Data.playerHP = 40;
		play.Load("Floor").Run(0.1f);
		// Loading raises playerHP from 40 to 100 and sets enemyHPMax to 120.
		Assert.Equal(100f, Data.playerHP);
		Assert.Equal(120f, Data.enemyHPMax);
		// Scores show as six zero-padded digits.
		Assert.Equal("019950", GameObject.Find("Score").GetComponent<exSpriteFont>().text);
		Assert.Equal("030000", GameObject.Find("TopScore").GetComponent<exSpriteFont>().text);
		Assert.Equal("3", GameObject.Find("Life").GetComponent<exSpriteFont>().text);
		Assert.Equal("2", GameObject.Find("Cycle").GetComponent<exSpriteFont>().text);
		Assert.NotNull(GameObject.Find("UIFloor2"));
		Assert.NotNull(GameObject.Find("UIFloor3"));
		Assert.Null(GameObject.Find("UIFloor4"));

		Assert.True(play.Until("+ Uncle ", 5f));
		Alone(play);
		Transform marker = GameObject.Find("UIFloor3").transform;
		// The current floor's marker blinks, with scale 0, then 1 after 1.05 s, then 0 after
		// another second, while floor 2's marker stays at 1.
		Assert.Equal(0f, marker.localScale.x);
		play.Run(1.05f);
		Assert.Equal(1f, marker.localScale.x);
		play.Run(1f);
		Assert.Equal(0f, marker.localScale.x);
		Assert.Equal(1f, GameObject.Find("UIFloor2").transform.localScale.x);

		// Crossing 20000 adds a life, 3 to 4, with a bonus sound.
		Data.score = 20000;
		play.Run(0.1f);
		Assert.Equal(4, Data.life);
		Assert.Equal("4", GameObject.Find("Life").GetComponent<exSpriteFont>().text);
		Assert.Contains("+ SndLifeBonus", play.Text);
		// 2000000 is held to 999999 for both score and top score, and lives reach 7.
		Data.score = 2000000;
		play.Run(1f);
		Assert.Equal(999999f, Data.score);
		Assert.Equal(999999f, Data.topScore);
		Assert.Equal(7, Data.life);
		// Twelve lives print as 9 in the status line.
		Data.life = 12;
		play.Run(1f);
		Assert.Contains("= floor 3 cycle 2 life 9 score 999999 top 999999 hp 100", play.Text);
	}
}
