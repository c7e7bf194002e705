/*
 * Drives the Title scene through Play. Walking right starts floor 1, and two key combos at the
 * Pile write Clear 1 or 2 to the prefs file and lead left to floor 8 or floor 15. A saved Clear
 * value picks which hint panels show. At reads the seconds at the start of the first screen line
 * that contains a text, so tests can measure the gap between two events.
 */
using System;
using System.Globalization;
using UnityEngine;
using Xunit;
using static Play;

public class TitleTests
{
	// Walk left to the Pile, then punch punch kick kick punch squat-punch kick.
	static readonly string[] Combo1 = { "1.5 a 1.5", "3.2 k", "3.6 k", "4 j", "4.4 j", "4.8 k", "5.2 s 0.4", "5.3 k", "5.8 j" };
	// Walk left to the Pile, then kick kick punch squat-punch jump-kick.
	static readonly string[] Combo2 = { "1.5 a 1.5", "3.2 j", "3.6 j", "4 k", "4.4 s 0.4", "4.5 k", "5 w", "5.1 j" };

	[Fact]
	public void TitleFadesInThenShowsHintPromptMusicAndGesture()
	{
		Play play = new Play().Load("Title");
		Assert.True(play.Until("- TitleFadeIn", 2f));
		Assert.Contains("+ TitleControl", play.Text);
		Assert.Contains("+ SndTitle", play.Text);
		Assert.Contains("Clear=0", play.Prefs);
		Assert.True(play.Until("+ BgmTitle", 3f));
		// The music starts 2.0 s after the fade-in ends, checked to one decimal place.
		Assert.Equal(2.0, At(play, "+ BgmTitle") - At(play, "- TitleFadeIn"), 1);
		Assert.True(GameObject.Find("TitleStart").GetComponent<exSprite>().color.a > 0f);

		exSpriteAnimation anim = GameObject.Find("Uncle").GetComponent<exSpriteAnimation>();
		// Subtracting Engine.time runs to the absolute 5.2 s mark, when the gesture plays; it
		// stops a second later, plays again 4 s on, and a key press stops it.
		play.Run(5.2f - Engine.time);
		Assert.True(anim.IsPlaying("UncleGood"));
		play.Run(1f);
		Assert.False(anim.IsPlaying("UncleGood"));
		play.Run(4f);
		Assert.True(anim.IsPlaying("UncleGood"));
		play.Keys("0 d 0.1").Run(5.2f);
		Assert.False(anim.IsPlaying("UncleGood"));
	}

	[Fact]
	public void WalkingRightRunsPast302AndAsksForFloorOne()
	{
		Play play = new Play();
		Data.score = 500;
		play.Load("Title").Keys("1.5 d 4");
		Assert.True(play.Until("load Floor", 6f));
		InOrder(play.Text, "+ SndStartGame", "- Uncle", "+ FadeOut", "load Floor");
		// Starting a game resets the preset score of 500 to 0 and sets floor 1, 3 lives and
		// startGame.
		Assert.Contains("= floor 1 cycle 0 life 3", play.Run(1f).Text);
		Assert.Equal(new object[] { 1, 3, 0, 0f, true }, new object[] { Data.floor, Data.life, Data.cycle, Data.score, Data.startGame });
	}

	[Fact]
	public void FirstComboBreaksThePileAndTheLeftExitLeadsToFloorEight()
	{
		Play play = new Play().Load("Title").Keys(Combo1).Keys("6.4 a 3");
		play.Run(3.1f);
		// The Uncle is held at x -98 beside the Pile.
		Assert.Equal(-98f, GameObject.Find("Uncle").transform.position.x);
		play.Run(0.2f);
		Assert.True(GameObject.Find("Pile").GetComponent<exSpriteAnimation>().IsPlaying("PileAnim1"));
		Assert.True(play.Until("- Pile", 3f));
		Assert.Equal(1, GameObject.Find("Uncle").GetComponent<Uncle>().spMode);
		Assert.Contains("Clear=1", play.Prefs);
		Assert.True(play.Until("load Floor", 4f));
		// Seven hits, one for each move of Combo1 after the walk.
		Assert.Equal(7, Count(play.Text, "+ Hit"));
		Assert.Equal(6, Count(play.Text, "+ BeeBoxDown"));
		InOrder(play.Text, "+ SndPileCrash", "+ SndStartGame", "+ FadeOut", "load Floor");
		Assert.Contains("= floor 8 cycle 0 life 3", play.Run(1f).Text);
	}

	[Fact]
	public void SecondComboLeadsToFloorFifteenWithNoSpareLifeAndTheClockReset()
	{
		Play play = new Play();
		Data.timeM = 4;
		Data.timeS = 5;
		Data.timeF = 6f;
		play.Load("Title").Keys(Combo2).Keys("6 a 3");
		Assert.True(play.Until("- Pile", 6f));
		Assert.Equal(2, GameObject.Find("Uncle").GetComponent<Uncle>().spMode);
		Assert.Contains("Clear=2", play.Prefs);
		Assert.True(play.Until("load Floor", 5f));
		// The preset clock of 4:05.6 prints as 00:00.00, along with cycle 3 and no lives.
		Assert.Contains("= floor 15 cycle 3 life 0 score 0 top 0 hp 0 enemy 0 time 00:00.00", play.Run(1f).Text);
	}

	[Fact]
	public void WrongMoveStartsTheComboOverAndThePileKeepsTheUncleRight()
	{
		// The moves come out of order, so eight hits land but the Pile stands, the Uncle stays at
		// -98 and Clear stays 0.
		Play play = new Play().Load("Title").Keys("1.5 a 1.5", "3.2 k", "3.6 k", "4 j", "4.4 k", "4.8 j", "5.2 k", "5.6 s 0.4", "5.7 k", "6.2 j", "6.8 a 2", "7.2 w");
		play.Run(9f);
		Assert.NotNull(GameObject.Find("Pile"));
		Assert.Equal(-98f, GameObject.Find("Uncle").transform.position.x);
		Assert.Equal(8, Count(play.Text, "+ Hit"));
		Assert.Contains("Clear=0", play.Prefs);
	}

	[Fact]
	public void FirstComboKeepsASavedTwo()
	{
		// A saved 2 is not lowered to 1 by the first combo.
		Play play = new Play("Clear=2").Load("Title").Keys(Combo1);
		Assert.True(play.Until("- Pile", 7f));
		Assert.Equal(1, GameObject.Find("Uncle").GetComponent<Uncle>().spMode);
		Assert.Contains("Clear=2", play.Prefs);
	}

	[Fact]
	public void HintsFollowTheSavedClear()
	{
		// Clear 1 shows only the first hints and Clear 2 shows both, and neither shows the control
		// panel.
		Play one = new Play("Clear=1").Load("Title").Run(0.1f);
		Assert.Contains("+ TitleHints1", one.Text);
		Assert.DoesNotContain("+ TitleHints2", one.Text);
		Assert.DoesNotContain("+ TitleControl", one.Text);
		Play two = new Play("Clear=2").Load("Title").Run(0.1f);
		Assert.Contains("+ TitleHints1", two.Text);
		Assert.Contains("+ TitleHints2", two.Text);
		Assert.DoesNotContain("+ TitleControl", two.Text);
	}

	[Fact]
	public void AfterAGameTheMusicWaitsOneSecondAndTheTitleSoundIsSkipped()
	{
		Play play = new Play().Load("Title");
		// Set after Load but before any frame runs, so the scene sees a game already played.
		Data.startGame = true;
		Assert.True(play.Until("+ BgmTitle", 4f));
		Assert.Equal(1.0, At(play, "+ BgmTitle") - At(play, "- TitleFadeIn"), 1);
		Assert.DoesNotContain("SndTitle", play.Text);
	}

	static double At(Play play, string text)
	{
		foreach (string line in play.Text.Split('\n'))
		{
			// The first field is parsed with the invariant culture; with no match NaN is returned
			// and the difference assertion fails.
			if (line.Contains(text)) return double.Parse(line.Split(' ')[0], CultureInfo.InvariantCulture);
		}
		return double.NaN;
	}
}
