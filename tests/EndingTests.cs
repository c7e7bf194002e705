/*
 * Endings: the floor 5 and floor 12 reunions, the Ending scene and the floor-15 boss rush, checked
 * by the order of log entries, by the Clear value in the saved prefs and by Data's floor, cycle
 * and time fields. A Play can be given a prefs text such as 'Clear=1', and play.Prefs is read back
 * after the run.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using static Play;

public class EndingTests
{
	/// <summary>
	/// In rush order; the HUD slots UIBoss1 to UIBoss6 use the same index plus one.
	/// </summary>
	static readonly string[] bosses = { "BossRod", "BossBoomerang", "BossStrongMan", "BossMagic", "BossMaster", "BossJiangShi" };

	// Runs until the scene is loaded once more than now.
	static bool UntilLoad(Play play, string scene, float seconds)
	{
		// Counting rather than searching, because the log already holds earlier load entries of
		// the same scene.
		int before = Count(play.Text, "load " + scene);
		return RunUntil(() => Count(play.Text, "load " + scene) > before, seconds);
	}

	static float ScaleX(string name)
	{
		return GameObject.Find(name).transform.localScale.x;
	}

	// Plays floor 5 or 12 from READY with the Uncle set down near the end and the bosses taken.
	static Play ClearFloor(int floor, string prefs)
	{
		Play play = new Play(prefs);
		Data.floor = floor;
		Data.life = 3;
		play.Load("Floor");
		Assert.True(play.Until("+ Uncle", 5f));
		GameObject.Find("Uncle").transform.position = new Vector3(120f, -80f, 0f);
		// Two keypad4 presses cover floor 12, where the Jiang Shi appears after the magician dies;
		// 'a 3' holds left for three seconds in between.
		play.Keys("0.1 keypad4", "0.2 a 3", "1 keypad4");
		return play;
	}

	// Floor 15 from READY: the six bosses wait in a row.
	static Play BossRush()
	{
		Play play = new Play();
		Data.floor = 15;
		Data.cycle = 3;
		play.Load("Floor");
		Assert.True(play.Until("+ Uncle", 5f));
		return play;
	}

	[Fact]
	public void Floor5ReunionThenEndingRaisesClearAndStartsTheNextLoop()
	{
		Play play = ClearFloor(5, "Clear=0");
		Assert.True(play.Until("load Ending", 30f));
		Assert.Equal(20000f, Data.score);
		Assert.True(UntilLoad(play, "Floor", 15f));
		InOrder(play.Text, "+ F5Wife", "+ F5Son", "- BossMaster", "+ ClearUncle", "- BgmFloor", "+ SndTitle", "+ F5Family",
			"- F5Wife", "- ClearUncle", "+ SndScore", "- SndScore", "+ WFadeOut", "load Ending",
			"+ EndFamily", "+ SndUnlock", "- EndText1", "+ EndText3", "+ EndText4", "+ FadeOut", "load Floor");
		Assert.Contains("Clear=1", play.Prefs);
		Assert.Equal(1, Data.floor);
		Assert.Equal(1, Data.cycle);
	}

	[Fact]
	public void Floor15BossRushWakesEachBossInTurnStopsTheClockAndCelebrates()
	{
		Play play = BossRush();
		InOrder(play.Text, "- UI", "+ ExUI", "+ BossRod", "+ BossJiangShi", "+ Uncle");
		Floor floor = GameObject.Find("Main Camera").GetComponent<Floor>();
		// For each boss: 130 frames in which its slot must show exactly two x scales while earlier
		// slots stay at 1 and later ones at 0 and the next boss keeps its waiting state; then
		// keypad4 kills it, exBossNum counts the ones left and the next boss leaves its waiting
		// state.
		for (int i = 0; i < 6; i++)
		{
			GameSystem next = i < 5 ? GameObject.Find(bosses[i + 1]).GetComponent<GameSystem>() : null;
			int waiting = next != null ? next.state : 0;
			HashSet<float> seen = new HashSet<float>();
			for (int f = 0; f < 130; f++)
			{
				play.Run(1f / 60f);
				seen.Add(ScaleX("UIBoss" + (i + 1)));
			}
			Assert.Equal(2, seen.Count);
			for (int j = 1; j <= 6; j++)
			{
				if (j != i + 1) Assert.Equal(j <= i ? 1f : 0f, ScaleX("UIBoss" + j));
			}
			if (next != null) Assert.Equal(waiting, next.state);

			play.Keys("0 keypad4");
			Assert.True(play.Until("- " + bosses[i], 1f));
			play.Run(0.1f);
			Assert.Equal(5 - i, floor.exBossNum);
			if (next != null) Assert.NotEqual(waiting, next.state);
		}
		Assert.Equal(1f, ScaleX("UIBoss6"));
		Assert.True(Data.timeS >= 12);
		// Seconds and timeF folded into one number, so the later check shows the clock did not
		// move during the celebration.
		float stopped = Data.timeS * 60 + Data.timeF;
		// A first rush makes its own time the best, with timeF floored.
		Assert.Equal(new float[] { Data.timeM, Data.timeS, Mathf.Floor(Data.timeF) }, new float[] { Data.topTimeM, Data.topTimeS, Data.topTimeF });
		// The seconds are padded to two digits: 7 reads '07', 12 reads '12'.
		Assert.Equal(Data.timeS < 10 ? "0" + Data.timeS : "" + Data.timeS, GameObject.Find("TopTimeS").GetComponent<exSpriteFont>().text);

		Assert.True(play.Until("load Title", 20f));
		Assert.Equal(stopped, Data.timeS * 60 + Data.timeF);
		InOrder(play.Text, "- BossJiangShi", "- Uncle", "+ ExClearUncle1", "+ ExClearWife1", "+ ExClearSon1", "- SndOpFootStep",
			"+ ExClearUncle2", "+ ExClearWife2", "+ ExClearSon2", "- ExClearUncle1", "+ TextURTBest", "+ ExClearBomb",
			"+ ExClearDragon", "+ ExClearSnake", "+ SndEnding", "+ FadeOut", "load Title");
		Assert.Equal(0, Data.floor);
	}

	[Fact]
	public void Floor12ReunionUnlocksExPlusAndGoesBackToFloor8()
	{
		Play play = ClearFloor(12, "Clear=1");
		// Cycle 2 is set before the reunion plays; the ending must raise it to 3 and send play
		// back to floor 8.
		Data.cycle = 2;
		Assert.True(UntilLoad(play, "Floor", 45f));
		InOrder(play.Text, "+ ExF5Wife", "+ ExF5Son", "- BossJiangShi", "+ F5Family", "- ExF5Wife", "+ WFadeOut", "load Ending",
			"+ ExEndFamily", "+ SndUnlock", "+ ExEndText1", "+ ExEndText2", "+ FadeOut", "load Floor");
		Assert.DoesNotContain("+ EndFamily", play.Text);
		Assert.Contains("Clear=2", play.Prefs);
		Assert.Equal(8, Data.floor);
		Assert.Equal(3, Data.cycle);
	}

	[Fact]
	public void EndingHeartsTakeTurnsAndTheCycleStopsAtNine()
	{
		Play play = new Play("Clear=1");
		Data.floor = 5;
		Data.cycle = 9;
		play.Load("Ending");
		Assert.True(play.Until("- FadeIn", 2f));
		play.Run(0.1f);
		// EndHeart2 is hidden 0.1 s after the fade ends and shown by 0.35 s, while EndHeart4 is
		// still hidden then.
		Assert.Equal(0f, ScaleX("EndHeart2"));
		play.Run(0.25f);
		Assert.Equal(1f, ScaleX("EndHeart2"));
		Assert.Equal(0f, ScaleX("EndHeart4"));
		Assert.True(play.Until("load Floor", 15f));
		// At cycle 9 the ending leaves the cycle at 9 while the floor returns to 1.
		Assert.Equal(9, Data.cycle);
		Assert.Equal(1, Data.floor);
	}

	[Fact]
	public void ClearIsNeverLoweredAndUnlocksOnlyWhenRaised()
	{
		Play play = new Play("Clear=2");
		Data.floor = 5;
		play.Load("Ending").Run(0.5f);
		Assert.DoesNotContain("SndUnlock", play.Text);
		Assert.Contains("Clear=2", play.Prefs);

		// The second Play gets no prefs text and must still end with Clear=2 and no unlock sound.
		play = new Play();
		Data.floor = 12;
		play.Load("Ending").Run(0.5f);
		Assert.DoesNotContain("SndUnlock", play.Text);
		Assert.Contains("Clear=2", play.Prefs);
	}

	[Fact]
	public void ASlowerRushKeepsTheBestTimeAndAKeyCutsTheCelebrationShort()
	{
		Play play = BossRush();
		Data.topTimeS = 1;
		// Kills at 0.5, 2.5 and so on to 10.5 s cannot beat a best of one second, so the top
		// fields must stay 0, 1, 0.
		for (int i = 0; i < 6; i++) play.Keys((0.5f + 2f * i).ToString(System.Globalization.CultureInfo.InvariantCulture) + " keypad4");
		Assert.True(play.Until("+ TextURTBest", 20f));
		Assert.Equal(new float[] { 0, 1, 0 }, new float[] { Data.topTimeM, Data.topTimeS, Data.topTimeF });
		// A punch half a second into the celebration must bring FadeOut within a second.
		play.Keys("0.5 k");
		Assert.True(play.Until("+ FadeOut", 1f));
	}
}
