/*
 * Boss fights played through the headless engine: each test loads a floor through Play, moves the
 * Uncle by setting his transform, feeds timed key presses and then checks Data fields such as
 * enemyHP and score together with the order of '+ Name', '- Name' and 'load Scene' entries in
 * play.Text. Several tests fail if any log line contains ' ! '. The helpers at the bottom look
 * objects up by name or by the Player tag on every call, so they only work once the floor has
 * spawned them.
 */
using System;
using UnityEngine;
using Xunit;
using static Play;

public class BossTests
{
	/// <summary>
	/// Each row gives the floor, the boss object's name, an object its attack must create, the blow
	/// Strike uses (one key, or s or w then a key) and the least score the kill must leave.
	/// </summary>
	[Theory]
	[InlineData(1, "BossRod", "BossRodCol", "sj", 2000f)]
	[InlineData(2, "BossBoomerang", "Boomerang", "k", 3000f)]
	[InlineData(3, "BossStrongMan", "BossStrongManCol", "k", 4000f)]
	[InlineData(4, "BossMagic", "MagicBall", "sk", 5000f)]
	[InlineData(5, "BossMaster", "BossMasterCol", "sk", 10000f)]
	public void TheBossWakesAttacksTakesTheBlowsItAcceptsAndFalls(int floor, string boss, string attack, string blow, float score)
	{
		Play play = OnFloor(floor, 3);
		GameSystem script = Boss(boss);
		// State 0 is the boss before waking; a tenth of a second with the Uncle 100 away must
		// change it.
		Assert.Equal(0, script.state);
		Near(boss, 100f);
		play.Run(0.1f);
		Assert.NotEqual(0, script.state);
		Assert.True(RunUntil(() => Data.playerHP < Data.playerHPMax, 8f));
		Assert.Contains("+ " + attack, play.Text);
		// With enemyHP cut to 10, a few accepted blows are enough, so Strike's 20 seconds go
		// mostly on walking.
		Data.enemyHP = 10f;
		Assert.True(Strike(boss, blow, 20f));
		play.Run(0.1f);

		string text = play.Text;
		Assert.DoesNotContain(" ! ", text);
		// The trailing newline keeps '- BossRod' from also matching a longer name such as '-
		// BossRodCol'.
		int death = text.IndexOf("- " + boss + "\n", StringComparison.Ordinal);
		// Searching from the boss's removal entry and requiring a result past it fails both when
		// the entry is missing (-1) and when it was logged only before.
		Assert.True(text.IndexOf("+ " + boss + "Die ", death, StringComparison.Ordinal) > death);
		Assert.True(text.IndexOf("+ Score ", death, StringComparison.Ordinal) > death);
		Assert.True(Data.score >= score);
		Assert.Equal(0f, Data.enemyHP);
		// The log past the removal entry is checked for the Man and Child entries given, within 10
		// seconds.
		Assert.True(UntilAfter(play, death, 10f, "+ Man ", "+ Child "));
	}

	[Fact]
	public void OnExtraFloorsTheEscortMageThrowsBeesThatAimAtTheUncleAndFleesWhenItsBossFalls()
	{
		Play play = OnFloor(10, 3);
		Near("BossStrongMan", 100f);
		Assert.True(play.Until("+ BossMagicExBee ", 6f));
		play.Run(0.05f);
		BossMagicExBee bee = GameObject.Find("BossMagicExBee").GetComponent<BossMagicExBee>();
		// On floor 10, Near gives -1 for an even floor and flips it to +1 from floor 8, so the
		// Uncle stands right of the boss and the bee must head right, toward him.
		Assert.Equal(bee.right, bee.direction);
		BossMagicEx1 mage = GameObject.Find("BossMagicEx1").GetComponent<BossMagicEx1>();
		Assert.NotEqual(mage.runAway, mage.state);

		// Zeroing enemyHP kills the boss; its mage must switch to runAway, turn left and be
		// removed within 5 seconds.
		Data.enemyHP = 0f;
		play.Run(0.1f);
		Assert.Contains("+ BossStrongManDie ", play.Text);
		Assert.Equal(mage.runAway, mage.state);
		Assert.Equal(mage.left, mage.direction);
		Assert.True(play.Until("- BossMagicEx1", 5f));
		Assert.DoesNotContain(" ! ", play.Text);
	}

	[Fact]
	public void FloorTwelvesMagiciansDeathBringsTheJiangShiWhomOnlyAJumpKickWhileTiredHurts()
	{
		Play play = OnFloor(12, 3);
		Near("BossMagic", 100f);
		play.Run(0.1f);
		Data.enemyHP = 0f;
		Assert.True(play.Until("+ BossJiangShi -78 -80", 1f));
		InOrder(play.Text, "- BossMagic\n", "+ BossMagicDie ");
		Assert.True(RunUntil(() => Data.enemyHP == Data.enemyHPMax, 3f));
		BossJiangShi boss = GameObject.Find("BossJiangShi").GetComponent<BossJiangShi>();
		Assert.True(RunUntil(() => boss.state == boss.stand, 8f));
		Assert.True(boss.transform.position.x >= 54f);

		float hp = Data.playerHP;
		// Twenty units to its right is within the Jiang Shi's reach: exactly 20 HP must go, and
		// then it tires.
		Beside(boss, 20f);
		Assert.True(RunUntil(() => Data.playerHP < hp, 1.5f));
		Assert.Equal(hp - 20f, Data.playerHP);
		Assert.True(RunUntil(() => boss.state == boss.tired, 3f));

		Beside(boss, 36f);
		// mark limits the search to entries logged after this point, so the bee found must be a
		// new one.
		int mark = play.Text.Length;
		// A punch (k) at 36 units is answered with hitBack and a bee, and the boss loses nothing.
		play.Keys("0 k").Run(0.2f);
		Assert.Equal(boss.hitBack, boss.state);
		Assert.True(UntilAfter(play, mark, 3f, "+ BossJiangShiBee "));
		Assert.Equal(Data.enemyHPMax, Data.enemyHP);

		Assert.True(RunUntil(() => boss.state == boss.stand, 5f));
		// At 120 units it throws a BossJiangShiMB instead and tires again, still at full HP.
		Beside(boss, 120f);
		mark = play.Text.Length;
		Assert.True(UntilAfter(play, mark, 2f, "+ BossJiangShiMB "));
		Assert.True(RunUntil(() => boss.state == boss.tired, 3f));
		Assert.Equal(Data.enemyHPMax, Data.enemyHP);

		Beside(boss, 40f);
		// w and then j 0.1 s later make the jump kick; landed on the tired boss it brings damage
		// and takes 40, compared to one decimal place.
		play.Keys("0 w", "0.1 j");
		Assert.True(RunUntil(() => boss.state == boss.damage, 1.2f));
		Assert.Equal(Data.enemyHPMax - 40f, Data.enemyHP, 1);
		Assert.DoesNotContain(" ! ", play.Text);
	}

	[Fact]
	public void KeypadFourTakes999FromTheBossHPEvenBeforeItWakes()
	{
		Play play = OnFloor(3, 3);
		Assert.Equal(0, Boss("BossStrongMan").state);
		// keypad4 empties enemyHP even while the boss is still in state 0; the score entry comes
		// before the death effect, and the score ends at exactly 4000.
		play.Keys("0 keypad4").Run(0.1f);
		Assert.Equal(0f, Data.enemyHP);
		InOrder(play.Text, "- BossStrongMan\n", "+ Score ", "+ BossStrongManDie ");
		play.Run(0.5f);
		Assert.Equal(4000f, Data.score);
	}

	[Fact]
	public void TheColMoveSetsTheBossFlushAgainstThePlayerBorderWhileItWalks()
	{
		Play play = OnFloor(4, 3);
		Near("BossMagic", 100f);
		BossMagic boss = Boss("BossMagic") as BossMagic;
		Assert.True(RunUntil(() => boss.state == boss.coldDown, 1f));
		GameObject uncle = GameObject.FindWithTag("Player");
		uncle.transform.position = new Vector3(boss.transform.position.x - 5f, -80f, 0f);
		play.Run(0.02f);
		// Whichever side the Uncle stands 5 units off, the boss ends exactly 22 from him, so the
		// push sets a fixed gap rather than moving by a speed.
		Assert.Equal(uncle.transform.position.x + 10f + 12f, boss.transform.position.x);
		uncle.transform.position = new Vector3(boss.transform.position.x + 5f, -80f, 0f);
		play.Run(0.02f);
		Assert.Equal(uncle.transform.position.x - 22f, boss.transform.position.x);
		Assert.DoesNotContain(" ! ", play.Text);
	}

	[Fact]
	public void TheEnemyHPBarGrowsTenPerCycleShowsTheShareLeftAndSlowlyRefills()
	{
		Play play = new Play();
		Data.floor = 1;
		Data.life = 3;
		Data.cycle = 2;
		play.Load("Floor").Run(0.1f);
		// Cycle 2 gives a maximum of 120, and a new floor starts the bar full.
		Assert.Equal(120f, Data.enemyHPMax);
		Assert.Equal(120f, Data.enemyHP);
		Data.enemyHP = 60f;
		play.Run(2f);
		// Two seconds of refill from 60 gives 61 (one decimal place), about half a point per
		// second; the bar's x scale follows as 61/120, about 0.51.
		Assert.Equal(61f, Data.enemyHP, 1);
		Assert.Equal(61f / 120f, GameObject.Find("UIEnemyHP").transform.localScale.x, 2);
		// A value above the maximum is brought back to 120 within three frames.
		Data.enemyHP = 500f;
		play.Run(0.05f);
		Assert.Equal(120f, Data.enemyHP);
	}

	[Fact]
	public void BossMagicLosesHPOnlyToTheSquatPunchOtherBlowsDropItsHeadAndItTeleportsBack()
	{
		Play play = OnFloor(4, 3);
		Near("BossMagic", 100f);
		BossMagic boss = Boss("BossMagic") as BossMagic;
		Assert.True(RunUntil(() => boss.state == boss.coldDown, 1f));
		GameObject.FindWithTag("Player").transform.position = boss.transform.position - new Vector3(36f, 0f, 0f);
		float x = boss.transform.position.x;
		// A kick (j) from 36 units to the left only knocks the head off: the boss teleports, keeps
		// full HP and comes back 48 further right.
		play.Keys("0 j").Run(0.3f);
		Assert.Equal(boss.transport, boss.state);
		Assert.Contains("+ BossMagicHead ", play.Text);
		Assert.Equal(Data.enemyHPMax, Data.enemyHP);
		Assert.True(RunUntil(() => boss.state != boss.transport, 4f));
		Assert.Equal(x + 48f, boss.transform.position.x);
		Assert.Equal(Data.enemyHPMax, Data.enemyHP);
	}

	[Fact]
	public void TheMagiciansCloneFollowsTheUncleButStaysInsideItsBorders()
	{
		Play play = OnFloor(4, 3);
		BossMagic boss = Boss("BossMagic") as BossMagic;
		GameObject uncle = GameObject.FindWithTag("Player");
		uncle.transform.position = new Vector3(2300f, -80f, 0f);
		GameObject clone = (GameObject)UnityEngine.Object.Instantiate(boss.bossMagicClone, new Vector3(2140f, -80f, 0f), Quaternion.identity);
		clone.GetComponent<BossMagicClone>().direction = boss.right;
		play.Run(0.1f);
		// Started at 2140 facing right with the Uncle at 2300, the clone stands at 2232 after 0.1
		// s; with him at 2600 it stops at 2440.
		Assert.Equal(2232f, clone.transform.position.x);
		uncle.transform.position = new Vector3(2600f, -80f, 0f);
		play.Run(0.05f);
		Assert.Equal(2440f, clone.transform.position.x);
	}

	[Fact]
	public void TheBoomerangFliesOutTurnsAndIsCaughtByItsBoss()
	{
		Play play = OnFloor(2, 3);
		Near("BossBoomerang", 100f);
		BossBoomerang boss = Boss("BossBoomerang") as BossBoomerang;
		Assert.True(play.Until("+ Boomerang ", 2f));
		Transform boomerang = boss.transform.Find("Boomerang");
		float far = boomerang.position.x;
		// A destroyed Transform tests false, so this steps frame by frame until the boomerang is
		// caught, keeping its leftmost x; the 20-second check stops a boomerang that never returns
		// from hanging the test.
		while (boomerang)
		{
			far = Math.Min(far, boomerang.position.x);
			Assert.True(Engine.time < 20f);
			Engine.Frame();
		}
		// Its leftmost x must lie more than 200 units left of the boss.
		Assert.True(far < boss.transform.position.x - 200f);
		Assert.True(RunUntil(() => boss.state == boss.coldDown, 6f));
		Assert.DoesNotContain(" ! ", play.Text);
	}

	static GameSystem Boss(string name)
	{
		// Throws NullReferenceException when the named object is gone, since GetComponent is then
		// called on null.
		return GameObject.Find(name).GetComponent<GameSystem>();
	}

	// Puts the Uncle dx from the boss on the side he comes from, and the camera with him.
	static void Near(string boss, float dx)
	{
		GameObject uncle = GameObject.FindWithTag("Player");
		// Odd floors put the Uncle on the boss's right and even ones on its left, and floors 8 and
		// up swap this: floor 3 gives +dx, floor 12 gives +dx, floor 9 gives -dx.
		float side = Data.floor % 2 == 1 ? 1f : -1f;
		if (Data.floor >= 8) side = -side;
		uncle.transform.position = new Vector3(GameObject.Find(boss).transform.position.x + dx * side, -80f, 0f);
		GameObject.Find("Main Camera").SendMessage("Refresh");
	}

	// Walks the Uncle up to the boss and strikes with the blow (a key, or s then a key, or w then a key)
	// until the boss is gone.
	static bool Strike(string boss, string blow, float seconds)
	{
		// Frames run at 60 per second, so 20 seconds end 1200 frames from now.
		int end = Engine.frame + (int)(seconds * 60);
		for (; Engine.frame < end && GameObject.Find(boss); Engine.Frame())
		{
			// It decides only every twentieth frame, a third of a second, and skips frames in
			// which the Player is gone.
			if (Engine.frame % 20 != 0 || !GameObject.FindWithTag("Player")) continue;
			float dx = GameObject.Find(boss).transform.position.x - GameObject.FindWithTag("Player").transform.position.x;
			// Farther than 44 units it walks toward the boss by holding a or d for 0.15 s; within
			// 44 it strikes.
			if (Math.Abs(dx) > 44f) Engine.Press(dx < 0f ? "a" : "d", Engine.time, 0.15f);
			else if (blow.Length == 1) Engine.Press(blow, Engine.time, 0f);
			else
			{
				// For a two-key blow s is held 0.2 s while w is only tapped, and the second key
				// comes 0.1 s later so both count as one blow.
				Engine.Press(blow.Substring(0, 1), Engine.time, blow[0] == 's' ? 0.2f : 0f);
				Engine.Press(blow.Substring(1), Engine.time + 0.1f, 0f);
			}
		}
		// True only when the boss object no longer exists, whether or not time ran out first.
		return !GameObject.Find(boss);
	}

	// Puts the Uncle dx to the right of the boss, facing it.
	static void Beside(GameSystem boss, float dx)
	{
		GameObject uncle = GameObject.FindWithTag("Player");
		// Only the position is set, at the same y of -80 the other helpers use.
		uncle.transform.position = new Vector3(boss.transform.position.x + dx, -80f, 0f);
	}
}
