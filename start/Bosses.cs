// The bosses that EnemyRespawn places, and all they make.
using UnityEngine;

public static partial class Scenes
{
	// Fills every boss field of the floor's EnemyRespawn.
	static void Bosses(EnemyRespawn respawn)
	{
		respawn.bossRod = BossRodPrefab();
		respawn.bossBoomerang = BossBoomerangPrefab();
		respawn.bossStrongMan = BossStrongManPrefab();
		respawn.bossMagic = BossMagicPrefab();
		respawn.bossMaster = BossMasterPrefab();
		respawn.bossJiangShi = BossJiangShiPrefab();
		respawn.bossMagicEx1 = BossMagicEx1Prefab();
	}

	static GameObject BossRodPrefab()
	{
		// EnemyBody gives a trigger box 24 wide and 64 high, centred at y 32, so it rests on the
		// boss's position and reaches from y 0 to 64. Every humanoid boss in this file uses the
		// same size.
		GameObject go = EnemyBody("BossRod", 24f, 64f, null);
		BossRod rod = Add<BossRod>(go);
		// sp and spAnim are the exSprite and exSpriteAnimation that EnemyBody's Anim call just
		// added, so these lookups must come after it.
		rod.sp = go.GetComponent<exSprite>();
		rod.spAnim = go.GetComponent<exSpriteAnimation>();
		rod.hit = HitPrefab();
		rod.scoreGet = ScorePrefab();
		rod.bossRodDie = BodyPrefab("BossRodDie");
		rod.sndRodAttack = Snd("SndRodAttack", false);
		rod.sndHitLimb = Snd("SndHitLimb", false);
		rod.sndManDie = Snd("SndManDie", false);
		// These two lines must follow the hit and sndHitLimb assignments, because
		// BossRodAttackPrefab copies both from rod. The standing box is centred at y 54, near the
		// top of the 64-high body. The squatting box is centred at y 10, near the feet.
		rod.colAttack = BossRodAttackPrefab("BossRodColAttack", 54f, rod);
		rod.colSquatAttack = BossRodAttackPrefab("BossRodColSquatAttack", 10f, rod);

		// ColMoveChild copies the root's box, so it needs EnemyBody's collider to be in place.
		// Here it makes a Thin box 24 by 64, centred at y 32, on a child at local z ColMoveZ.
		BossRodColMove colMove = Add<BossRodColMove>(ColMoveChild(go, "BossRodColMove"));
		colMove.rod = go;
		colMove.rodScript = rod;
		return go;
	}

	static GameObject BossRodAttackPrefab(string name, float cy, BossRod rod)
	{
		GameObject go = Prefab(name, null);
		BossRodAttack attack = Add<BossRodAttack>(go);
		// A trigger 40 wide and 12 high, centred on x 0 at the given height, with the full Deep
		// depth of a body.
		attack.Col = Box(go, 40f, 12f, Deep, true, 0f, cy);
		attack.hit = rod.hit;
		attack.sndHitLimb = rod.sndHitLimb;
		return go;
	}

	static GameObject BossBoomerangPrefab()
	{
		GameObject go = EnemyBody("BossBoomerang", 24f, 64f, null);
		BossBoomerang boss = Add<BossBoomerang>(go);
		boss.sp = go.GetComponent<exSprite>();
		boss.spAnim = go.GetComponent<exSpriteAnimation>();
		boss.hit = HitPrefab();
		boss.scoreGet = ScorePrefab();
		boss.bossBoomerangDie = BodyPrefab("BossBoomerangDie");
		boss.sndHitLimb = Snd("SndHitLimb", false);
		boss.sndManDie = Snd("SndManDie", false);

		// This is built with Prefab rather than EnemyBody, so its box is centred on its position
		// instead of resting on it: 16 by 12, spanning y -6 to 6.
		GameObject boomerang = Prefab("Boomerang", "Enemy");
		Box(boomerang, 16f, 12f, Deep, true, 0f, 0f);
		// A kinematic Rigidbody lets this loose projectile take part in Unity's trigger contacts,
		// while physics forces leave it where its script puts it.
		Add<Rigidbody>(boomerang).isKinematic = true;
		Boomerang script = Add<Boomerang>(boomerang);
		// Anim adds the exSprite, so the lookup of sp has to come after this call.
		script.spAnim = Anim(boomerang, "Boomerang");
		script.sp = boomerang.GetComponent<exSprite>();
		// The boomerang shares the boss's Hit object instead of making its own.
		script.hit = boss.hit;
		boss.boomerang = boomerang;

		// EnemyRespawn places this boss at z 20, so its sweeping box sits 20 lower to meet the world z of the others.
		GameObject move = ColMoveChild(go, "BossBoomerangColMove");
		// This overwrites the local z that ColMoveChild set, so it must come after that call.
		// ColMoveZ - 20 gives a local z of -40.
		move.transform.localPosition = new Vector3(0f, 0f, ColMoveZ - 20f);
		BossBoomerangColMove colMove = Add<BossBoomerangColMove>(move);
		colMove.boom = go;
		colMove.boomScript = boss;
		return go;
	}

	static GameObject BossStrongManPrefab()
	{
		GameObject go = EnemyBody("BossStrongMan", 24f, 64f, null);
		BossStrongMan boss = Add<BossStrongMan>(go);
		boss.sp = go.GetComponent<exSprite>();
		boss.spAnim = go.GetComponent<exSpriteAnimation>();
		boss.hit = HitPrefab();
		boss.scoreGet = ScorePrefab();
		boss.bossStrongManDie = BodyPrefab("BossStrongManDie");
		boss.sndAttack = Snd("SndAttack", false);
		boss.sndMasterBlock = Snd("SndMasterBlock", false);
		boss.sndHitLimb = Snd("SndHitLimb", false);
		boss.sndManDie = Snd("SndManDie", false);
		// Like the rod's attacks, these copy hit and sndHitLimb from the boss, so they follow
		// those assignments. The punch is centred at y 48 and the kick at y 24, each 36 by 14.
		boss.colPunch = BossStrongManAttackPrefab("BossStrongManColPunch", 48f, boss);
		boss.colKick = BossStrongManAttackPrefab("BossStrongManColKick", 24f, boss);

		BossStrongManColMove colMove = Add<BossStrongManColMove>(ColMoveChild(go, "BossStrongManColMove"));
		colMove.strong = go;
		colMove.strongScript = boss;
		return go;
	}

	static GameObject BossStrongManAttackPrefab(string name, float cy, BossStrongMan boss)
	{
		GameObject go = Prefab(name, null);
		BossStrongManAttack attack = Add<BossStrongManAttack>(go);
		attack.Col = Box(go, 36f, 14f, Deep, true, 0f, cy);
		attack.hit = boss.hit;
		attack.sndHitLimb = boss.sndHitLimb;
		return go;
	}

	static GameObject BossMagicPrefab()
	{
		GameObject go = EnemyBody("BossMagic", 24f, 64f, null);
		BossMagic boss = Add<BossMagic>(go);
		boss.sp = go.GetComponent<exSprite>();
		boss.spAnim = go.GetComponent<exSpriteAnimation>();
		boss.hit = HitPrefab();
		boss.scoreGet = ScorePrefab();
		// The head is built by BodyPrefab, so it is a knocked-off body with the ManDie script,
		// like the death body below it.
		boss.bossMagicHead = BodyPrefab("BossMagicHead");
		boss.bossMagicDie = BodyPrefab("BossMagicDie");
		boss.sndAppDis = Snd("SndAppDis", false);
		boss.sndHitLimb = Snd("SndHitLimb", false);
		boss.sndManDie = Snd("SndManDie", false);
		boss.magicBall1 = MagicBall1Prefab();
		boss.bossMagicClone = BossMagicClonePrefab();

		BossMagicColMove colMove = Add<BossMagicColMove>(ColMoveChild(go, "BossMagicColMove"));
		colMove.magic = go;
		colMove.magicScript = boss;
		return go;
	}

	static GameObject MagicBall1Prefab()
	{
		// A 16 by 16 trigger centred at y 8 that starts the MagicBall clip.
		GameObject go = EnemyBody("MagicBall1", 16f, 16f, "MagicBall");
		MagicBall1 ball = Add<MagicBall1>(go);
		ball.sp = go.GetComponent<exSprite>();
		ball.spAnim = go.GetComponent<exSpriteAnimation>();
		ball.scoreGet = ScorePrefab();
		ball.disappearS = DisappearSPrefab();
		ball.sndAppDis = Snd("SndAppDis", false);
		ball.beeB = BeeBPrefab();
		// BeeBPrefab sets no tag, so the magic ball's copy is tagged Enemy here.
		ball.beeB.tag = "Enemy";
		ball.snake = SnakePrefab();
		ball.dragon = DragonPrefab();
		return go;
	}

	static GameObject BossMagicClonePrefab()
	{
		// This builder gives the clone no body box. Its child at ColMoveZ gets neither a box nor a
		// Rigidbody, unlike the children that ColMoveChild makes.
		GameObject go = Prefab("BossMagicClone", "Enemy");
		BossMagicClone clone = Add<BossMagicClone>(go);
		// A null clip leaves defaultAnimation unset, so no clip starts by itself.
		clone.spAnim = Anim(go, null);
		clone.sp = go.GetComponent<exSprite>();
		clone.sndAppDis = Snd("SndAppDis", false);
		Child(go, "BossMagicCloneColMove", 0f, 0f, ColMoveZ);

		GameObject ball = EnemyBody("MagicBall2", 16f, 16f, "MagicBall");
		MagicBall2 script = Add<MagicBall2>(ball);
		script.sp = ball.GetComponent<exSprite>();
		script.spAnim = ball.GetComponent<exSpriteAnimation>();
		script.scoreGet = ScorePrefab();
		script.disappearS = DisappearSPrefab();
		// The clone's ball reuses the clone's sound object rather than building its own.
		script.sndAppDis = clone.sndAppDis;
		clone.magicBall2 = ball;
		return go;
	}

	static GameObject BossMasterPrefab()
	{
		GameObject go = EnemyBody("BossMaster", 24f, 64f, null);
		BossMaster boss = Add<BossMaster>(go);
		boss.sp = go.GetComponent<exSprite>();
		boss.spAnim = go.GetComponent<exSpriteAnimation>();
		boss.hit = HitPrefab();
		boss.scoreGet = ScorePrefab();
		boss.bossMasterDie = BodyPrefab("BossMasterDie");
		boss.sndAttack = Snd("SndAttack", false);
		boss.sndMasterBlock = Snd("SndMasterBlock", false);
		boss.sndHitLimb = Snd("SndHitLimb", false);
		boss.sndManDie = Snd("SndManDie", false);

		// Each attack box comes from BossMasterColPrefab before its script is added. The sizes
		// are: kick 40 by 16 at y 36, punch 36 by 12 at y 44, squat kick 40 by 12 at y 8, jump
		// kick 40 by 32 at y 24. Every script shares the boss's hit and sndHitLimb.
		GameObject kick = BossMasterColPrefab("BossMasterColKick", 40f, 16f, 36f);
		BossMasterColKick kickScript = Add<BossMasterColKick>(kick);
		kickScript.hit = boss.hit;
		kickScript.sndHitLimb = boss.sndHitLimb;
		boss.colKick = kick;
		GameObject punch = BossMasterColPrefab("BossMasterColPunch", 36f, 12f, 44f);
		BossMasterColPunch punchScript = Add<BossMasterColPunch>(punch);
		punchScript.hit = boss.hit;
		punchScript.sndHitLimb = boss.sndHitLimb;
		boss.colPunch = punch;
		GameObject squatKick = BossMasterColPrefab("BossMasterColSquatKick", 40f, 12f, 8f);
		BossMasterColSquatKick squatKickScript = Add<BossMasterColSquatKick>(squatKick);
		squatKickScript.hit = boss.hit;
		squatKickScript.sndHitLimb = boss.sndHitLimb;
		boss.colSquatKick = squatKick;
		GameObject jumpKick = BossMasterColPrefab("BossMasterColJumpKick", 40f, 32f, 24f);
		BossMasterColJumpKick jumpKickScript = Add<BossMasterColJumpKick>(jumpKick);
		jumpKickScript.hit = boss.hit;
		jumpKickScript.sndHitLimb = boss.sndHitLimb;
		boss.colJumpKick = jumpKick;

		BossMasterColMove colMove = Add<BossMasterColMove>(ColMoveChild(go, "BossMasterColMove"));
		colMove.master = go;
		colMove.masterScript = boss;
		return go;
	}

	// A master's attack box, its centre ahead of the boss (the boss scales it to its facing).
	static GameObject BossMasterColPrefab(string name, float width, float height, float cy)
	{
		GameObject go = Prefab(name, null);
		// The box's near edge sits 12 from the boss's centre, which is half the 24-wide body. For
		// the 40-wide kick the centre is 12 + 20 = 32, so the box spans x 12 to 52.
		Box(go, width, height, Deep, true, 12f + width / 2f, cy);
		return go;
	}

	static GameObject BossJiangShiPrefab()
	{
		GameObject go = EnemyBody("BossJiangShi", 24f, 64f, null);
		BossJiangShi boss = Add<BossJiangShi>(go);
		boss.sp = go.GetComponent<exSprite>();
		boss.spAnim = go.GetComponent<exSpriteAnimation>();
		boss.hit = HitPrefab();
		boss.scoreGet = ScorePrefab();
		boss.bossJiangShiDie = BodyPrefab("BossJiangShiDie");
		boss.sndJiangShiGrounding = Snd("SndJiangShiGrounding", false);
		boss.sndZombieDie = Snd("SndZombieDie", false);
		boss.sndMasterBlock = Snd("SndMasterBlock", false);
		boss.sndHitLimb = Snd("SndHitLimb", false);
		boss.sndJiangShiDie = Snd("SndJiangShiDie", false);

		boss.colBite = Prefab("BossJiangShiColBite", null);
		// A bite box 20 by 40 centred at x 0 and y 30, spanning y 10 to 50.
		Box(boss.colBite, 20f, 40f, Deep, true, 0f, 30f);
		Add<BossJiangShiColBite>(boss.colBite).hit = boss.hit;

		GameObject mb = EnemyBody("BossJiangShiMB", 16f, 16f, "BossJiangShiMB");
		BossJiangShiMB mbScript = Add<BossJiangShiMB>(mb);
		mbScript.sp = mb.GetComponent<exSprite>();
		mbScript.spAnim = mb.GetComponent<exSpriteAnimation>();
		// The ball shares the boss's score object instead of building its own.
		mbScript.scoreGet = boss.scoreGet;
		mbScript.disappearS = DisappearSPrefab();
		mbScript.sndAppDis = Snd("SndAppDis", false);
		boss.bossJiangShiMB = mb;
		// This is the same bee builder that BossMagicEx1 uses, called a second time for this boss.
		boss.bossJiangShiBee = BossMagicExBeePrefab();

		BossJiangShiColMove colMove = Add<BossJiangShiColMove>(ColMoveChild(go, "BossJiangShiColMove"));
		colMove.bossJiangShi = go;
		colMove.jiangShiScript = boss;
		return go;
	}

	static GameObject BossMagicEx1Prefab()
	{
		// Made with Prefab rather than EnemyBody, this mage gets no box. ColMoveChild reads the
		// root's box, so it is not used on this mage.
		GameObject go = Prefab("BossMagicEx1", "Enemy");
		BossMagicEx1 mage = Add<BossMagicEx1>(go);
		mage.spAnim = Anim(go, null);
		mage.sp = go.GetComponent<exSprite>();
		mage.bossMagicExBee = BossMagicExBeePrefab();
		return go;
	}

	// A bee that aims itself at the Uncle.
	static GameObject BossMagicExBeePrefab()
	{
		// A 20 by 16 trigger centred at y 8, starting the Bee clip; it has the same size as the
		// floor's Bee.
		GameObject go = EnemyBody("BossMagicExBee", 20f, 16f, "Bee");
		BossMagicExBee bee = Add<BossMagicExBee>(go);
		bee.sp = go.GetComponent<exSprite>();
		bee.spAnim = go.GetComponent<exSpriteAnimation>();
		bee.scoreGet = ScorePrefab();
		bee.disappearS = DisappearSPrefab();
		bee.sndAppDis = Snd("SndAppDis", false);
		return go;
	}
}
