/*
 * Ordinary enemies, spawned by the floors or cloned here from the EnemyRespawn prefabs: men,
 * children, zombies, Jiang Shi, bees, snakes, dragons and bombs. Tests move the Uncle, clone his
 * attack-box objects onto an enemy to land a blow in a chosen frame, step Engine.Frame for
 * per-frame checks and then read the log, the score and the HP. Spawn and Struck read the Uncle's
 * position and direction, so they need him on the floor first.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using Xunit;
using static Play;

public class EnemyTests
{
	[Fact]
	public void MenComeOnFloorOneAndKicksKillThemForScore()
	{
		Play play = OnFloor(1, 3);
		play.Keys("0 a 10");
		// Thirty kicks every 0.3 s from 0.1 s while left is held for 10 s; Seconds writes two
		// decimals in the invariant culture so the point is never a comma.
		for (int i = 0; i < 30; i++) play.Keys(Seconds(0.1f + 0.3f * i) + " j");
		Assert.True(play.Until("+ Man ", 3f));
		play.Run(10f);
		string text = play.Text;
		int kills = Count(text, "+ ManDie ");
		Assert.True(kills >= 3);
		// Each kill must bring exactly one score entry and one limb-hit sound, worth 100 points.
		Assert.Equal(kills, Count(text, "+ Score "));
		Assert.Equal(kills, Count(text, "+ SndHitLimb"));
		Assert.True(Count(text, "+ Hit ") >= kills);
		Assert.True(Count(text, "- ManDie") >= 3);
		Assert.Equal(100f * kills, Data.score);
	}

	[Fact]
	public void MenHoldTheUncleDrainingFasterPerCatcherUntilThreeQuickPressesFreeHim()
	{
		Play play = OnFloor(1, 3);
		Uncle uncle = TheUncle();
		Assert.True(play.Until("+ ManCatch ", 8f));
		GameObject catcher = GameObject.FindWithTag("Catcher");
		Assert.Equal("ManCatch", catcher.name);
		Assert.True(uncle.arrest);
		Assert.True(catcher.transform.position.x < uncle.transform.position.x);
		// The first catcher stands to his left; the drain is 5.5 HP per second plus 2 per catcher,
		// 7.5 with one and 11.5 with three.
		Assert.Equal(5.5f + 2f * 1, Drain(uncle), 2);

		while (Catchers(uncle) < 3 && Engine.time < 30f) Engine.Frame();
		Assert.Equal(3, GameObject.FindGameObjectsWithTag("Catcher").Length);
		Assert.Equal(5.5f + 2f * 3, Drain(uncle), 2);

		// Three punches 0.15 s apart free him: all three catchers die, two untie sounds play,
		// nothing is scored and the drain stops.
		play.Keys("0 k", "0.15 k", "0.3 k").Run(0.4f);
		Assert.False(uncle.arrest);
		Assert.Equal(0, Catchers(uncle));
		Assert.Empty(GameObject.FindGameObjectsWithTag("Catcher"));
		Assert.Equal(3, Count(play.Text, "+ ManDie "));
		Assert.Equal(2, Count(play.Text, "+ SndUntie"));
		Assert.Equal(0f, Data.score);
		Assert.Equal(0f, Drain(uncle));
	}

	[Fact]
	public void DeathCostsALifeAndReplaysTheFloorThenGameOverGoesToTitle()
	{
		Play play = new Play();
		Data.floor = 1;
		Data.life = 1;
		Data.opening = true;
		play.Load("Floor");
		Assert.True(play.Until("+ UncleDie ", 40f));
		Assert.Contains("+ OpFamily", play.Text);
		Assert.Null(GameObject.FindWithTag("Player"));
		foreach (GameObject enemy in GameObject.FindGameObjectsWithTag("Enemy"))
		{
			// After the Uncle dies every Enemy-tagged object must be in state 50.
			Assert.Equal(50, enemy.GetComponent<GameSystem>().state);
		}

		int mark = play.Text.Length;
		Assert.True(play.Until("- UncleDie", 2f));
		Assert.True(UntilAfter(play, mark, 5f, "load Floor"));
		// After the replay loads the floor is still 1 and the spare life is gone; the second death
		// shows no opening and ends at the title with floor 0.
		Assert.Equal(new[] { 1, 0 }, new[] { Data.floor, Data.life });
		mark = play.Text.Length;
		Assert.True(UntilAfter(play, mark, 40f, "+ UncleDie "));
		Assert.True(UntilAfter(play, mark, 10f, "load Title"));
		string after = play.Text.Substring(mark);
		Assert.DoesNotContain("+ OpFamily", after);
		InOrder(after, "+ UncleDie ", "- ManCatch", "+ TextGameOver", "+ SndGameOver", "+ FadeOut", "load Title");
		Assert.Equal(0, Data.floor);
	}

	[Fact]
	public void FloorTwoDropsSnakesDragonsAndBombsThatHurtAndFlinchTheUncle()
	{
		Play play = OnFloor(2, 3);
		Uncle uncle = TheUncle();
		float hp = Data.playerHP;
		while (Data.playerHP == hp && Engine.time < 20f) Engine.Frame();
		Assert.True(Data.playerHP < hp);
		Assert.Equal(uncle.damage, uncle.state);
		Assert.True(play.Until("+ Bomb ", 20f));
		InOrder(play.Text, "+ SnakeDown ", "+ Snake ", "+ Hit ", "+ SndDamage");
		Assert.Contains("+ DragonDown ", play.Text);
		Assert.True(play.Until("+ BombPiece ", 6f));
	}

	[Fact]
	public void BeesLeaveTheBoxesOnFloorFourAndSting()
	{
		Play play = OnFloor(4, 3);
		play.Keys("0 d 2");
		Assert.True(play.Until("+ Bee ", 3f));
		float hp = Data.playerHP;
		while (Data.playerHP == hp && Engine.time < 30f) Engine.Frame();
		// A bee sting costs exactly 15.
		Assert.Equal(hp - 15f, Data.playerHP);
		Assert.Equal(TheUncle().damage, TheUncle().state);
		Assert.True(play.Until("+ DisappearS ", 1f));
	}

	[Fact]
	public void AChildPassesAStandingKickAndHoldsButASquatKickKillsIt()
	{
		Play play = OnFloor(4, 3);
		// The first child, 70 ahead, passes a standing kick and grabs from the right; three
		// punches free him and kill it for no score. The second dies to a squat kick (s held 0.5
		// s, j at 0.1 s) before it catches, for 200.
		Spawn(r => r.child, 70f);
		play.Keys("0.05 j").Run(0.6f);
		Assert.Equal("ChildCatch", GameObject.FindWithTag("Catcher").name);
		Assert.Equal(1, TheUncle().catcherRightChild);
		play.Keys("0 k", "0.15 k", "0.3 k").Run(0.6f);
		Assert.Contains("+ ChildDie ", play.Text);
		Assert.Equal(0f, Data.score);

		Spawn(r => r.child, 70f);
		play.Keys("0.02 s 0.5", "0.1 j").Run(0.6f);
		Assert.Null(GameObject.FindWithTag("Catcher"));
		Assert.Equal(2, Count(play.Text, "+ ChildDie "));
		Assert.Equal(200f, Data.score);
	}

	[Fact]
	public void AZombieTakesThreeKicksAndAJiangShiCannotBeKilled()
	{
		Play play = OnFloor(4, 3);
		GameSystem zombie = Spawn(r => r.zombie, 60f);
		// Each kick lands a Hit; the third kills the zombie for 300, while the Jiang Shi only
		// blocks and scores nothing.
		play.Keys("0.3 j").Run(0.7f);
		play.Keys("0 j").Run(0.5f);
		Assert.True(zombie);
		Assert.Equal(2, Count(play.Text, "+ Hit "));
		play.Keys("0 j").Run(0.5f);
		Assert.False(zombie);
		InOrder(play.Text, "+ ZombieDie ", "+ SndZombieDie");
		Assert.Equal(300f, Data.score);

		GameSystem jiangShi = Spawn(r => r.jiangShi, 50f);
		play.Keys("0.3 j").Run(0.6f);
		Assert.True(jiangShi);
		Assert.Contains("+ SndMasterBlock", play.Text);
		Assert.Equal(300f, Data.score);
	}

	[Fact]
	public void BeesSnakesAndDragonsMetByTwoBoxesInOneFrameAreStruckOnce()
	{
		Play play = OnFloor(4, 3);
		Uncle uncle = TheUncle();
		GameObject bee = GameObject.Find("Main Camera").GetComponent<Floor>().beeBoxDown.GetComponent<BeeBoxDown>().bee;
		GameObject beeB = GameObject.Find("BossMagic").GetComponent<BossMagic>().magicBall1.GetComponent<MagicBall1>().beeB;
		EnemyRespawn respawn = GameObject.Find("EnemyRespawn").GetComponent<EnemyRespawn>();
		// Several attack boxes over one enemy in the same frame still give one score entry and one
		// vanish effect.
		Assert.Equal(new[] { 1, 1 }, Struck(play, bee, 150f, uncle.colKick, uncle.colSquatKick, uncle.colSquatPunch));
		Assert.Equal(new[] { 1, 1 }, Struck(play, beeB, 150f, uncle.colPunch, uncle.colJumpKick));

		// Touching the Uncle as a blow lands: he is stung, and the blow scores nothing.
		float hp = Data.playerHP;
		Assert.Equal(new[] { 0, 1 }, Struck(play, bee, 0f, uncle.colKick));
		Assert.Equal(new[] { 0, 1 }, Struck(play, beeB, 0f, uncle.colKick));
		Assert.Equal(new[] { 0, 1 }, Struck(play, respawn.snakeDown, 0f, uncle.colKick));
		Assert.Equal(new[] { 0, 1 }, Struck(play, respawn.dragonDown, 0f, uncle.colKick));
		// The four stings together must cost 70.
		Assert.Equal(hp - 15f - 15f - 20f - 20f, Data.playerHP);
	}

	[Fact]
	public void AFadingJiangShiIgnoresABlowAndVanishes()
	{
		Play play = OnFloor(4, 3);
		GameSystem jiangShi = Spawn(r => r.jiangShi, 150f);
		play.Run(0.05f);
		// Put in endDisappear first, it must stay there after a kick box lands on it and be gone
		// within half a second.
		jiangShi.ToEndDisappear();
		Over(jiangShi, TheUncle().colKick);
		Engine.Frame();
		Assert.Equal(jiangShi.endDisappear, jiangShi.state);
		play.Run(0.5f);
		Assert.False(jiangShi);
	}

	[Fact]
	public void EveryEnemyAnswersABossWakingAndOutlivesTheUncleQuietly()
	{
		Play play = OnFloor(4, 0);
		EnemyRespawn respawn = GameObject.Find("EnemyRespawn").GetComponent<EnemyRespawn>();
		List<GameObject> prefabs = new List<GameObject> { respawn.man, respawn.knifeMan, respawn.knife, respawn.child, respawn.snakeDown, respawn.dragonDown, respawn.bomb, respawn.zombie, respawn.zomDog, respawn.jiangShi };
		prefabs.Add(respawn.snakeDown.GetComponent<SnakeDown>().snake);
		prefabs.Add(respawn.dragonDown.GetComponent<DragonDown>().dragon);
		prefabs.Add(GameObject.Find("Main Camera").GetComponent<Floor>().beeBoxDown.GetComponent<BeeBoxDown>().bee);
		float dx = 160f;
		foreach (GameObject prefab in prefabs)
		{
			// dx += 40 puts each of the thirteen clones 40 further on: 200, 240 and so on up to
			// 680.
			Spawn(r => prefab, dx += 40f);
		}
		play.Run(0.1f);
		int mark = play.Text.Length;
		// Each Enemy-tagged object is sent ToBackward, then HP 0 kills the Uncle; nothing logged
		// after mark may contain '!'.
		foreach (GameObject enemy in GameObject.FindGameObjectsWithTag("Enemy")) enemy.SendMessage("ToBackward");
		Data.playerHP = 0f;
		Assert.True(play.Until("load Title", 10f));
		string after = play.Text.Substring(mark);
		InOrder(after, "+ UncleDie ", "+ TextGameOver", "load Title");
		Assert.DoesNotContain("!", after);
	}

	[Fact]
	public void EnemiesOfFloorsOneToFiveRunWithoutErrors()
	{
		string[] scripts = { "Man", "ManCatch", "ManColMove", "ManDie", "KnifeMan", "Knife", "Child", "ChildCatch", "ChildColMove", "ChildJump", "Bee", "Snake", "SnakeDown", "Dragon", "DragonDown", "DragonFire", "Bomb", "BombPiece", "BombImage", "DisappearS", "ScoreGet", "Hit", "UncleDie" };
		for (int floor = 1; floor <= 5; floor++)
		{
			Play play = new Play();
			Data.floor = floor;
			Data.life = 0;
			play.Load("Floor").Keys("4 d 3", "4 right 3");
			// Whether the title loads is not asserted; the floor fails only if a ' ! ' line names
			// one of these scripts as ' in Script.' or ' on Script'.
			play.Until("load Title", 60f);
			foreach (string line in play.Text.Split('\n'))
			{
				if (!line.Contains(" ! ")) continue;
				foreach (string script in scripts)
				{
					Assert.DoesNotContain(" in " + script + ".", line);
					Assert.DoesNotContain(" on " + script, line);
				}
			}
		}
	}

	static Uncle TheUncle()
	{
		return GameObject.FindWithTag("Player").GetComponent<Uncle>();
	}

	// A clone of one of the floor's enemy prefabs, dx ahead of the Uncle, facing him.
	static GameSystem Spawn(Func<EnemyRespawn, GameObject> field, float dx)
	{
		Uncle uncle = TheUncle();
		GameObject prefab = field(GameObject.Find("EnemyRespawn").GetComponent<EnemyRespawn>());
		Vector3 at = uncle.transform.position + new Vector3(dx * uncle.direction, 0f, 0f);
		GameObject go = (GameObject)UnityEngine.Object.Instantiate(prefab, at, Quaternion.identity);
		// Renamed so log entries and Find use the prefab's own name.
		go.name = prefab.name;
		GameSystem enemy = go.GetComponent<GameSystem>();
		enemy.direction = -uncle.direction;
		return enemy;
	}

	// Scores and vanish effects when a clone of the prefab, dx ahead of the Uncle and 20 up, meets
	// the attack boxes in its first frame.
	static int[] Struck(Play play, GameObject prefab, float dx, params GameObject[] boxes)
	{
		GameSystem enemy = Spawn(r => prefab, dx);
		enemy.transform.position += new Vector3(0f, 20f, 0f);
		// The magic ball gives its bee a flight time.
		if (enemy is BeeB) ((BeeB)enemy).forwardTimer = 1f;
		int mark = play.Text.Length;
		List<GameObject> clones = new List<GameObject>();
		foreach (GameObject box in boxes) clones.Add(Over(enemy, box));
		// The boxes stay three frames and are then destroyed; the extra frame lets the removal
		// take effect before the log is read.
		play.Run(0.05f);
		foreach (GameObject clone in clones) UnityEngine.Object.Destroy(clone);
		Engine.Frame();
		string after = play.Text.Substring(mark);
		// Score entries and DisappearS entries logged since mark, in that order.
		return new[] { Count(after, "+ Score "), Count(after, "+ DisappearS ") };
	}

	// A clone of an attack box whose box sits on the enemy's.
	static GameObject Over(GameSystem enemy, GameObject box)
	{
		// Shifting by the difference of the two collider centres makes the clone's box centre sit
		// on the enemy's.
		Vector3 at = enemy.transform.position + enemy.GetComponent<BoxCollider>().center - box.GetComponent<BoxCollider>().center;
		GameObject clone = (GameObject)UnityEngine.Object.Instantiate(box, at, Quaternion.identity);
		clone.name = box.name;
		return clone;
	}

	static int Catchers(Uncle uncle)
	{
		return uncle.catcherLeftMan + uncle.catcherLeftChild + uncle.catcherRightMan + uncle.catcherRightChild;
	}

	// HP lost per second over the next frame.
	static float Drain(Uncle uncle)
	{
		float hp = Data.playerHP;
		Engine.Frame();
		// HP lost in one frame times 60: losing 0.125 gives 7.5 per second.
		return (hp - Data.playerHP) * 60f;
	}

	static string Seconds(float s)
	{
		return s.ToString("0.00", CultureInfo.InvariantCulture);
	}
}
