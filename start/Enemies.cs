// The enemies that EnemyRespawn sends, and the Uncle's death.
using UnityEngine;

public static partial class Scenes
{
	// Fills every enemy field of the floor's EnemyRespawn.
	static void Enemies(EnemyRespawn respawn)
	{
		// The knife is built first because KnifeManPrefab takes it, so respawn.knife and the knife
		// man's knife are the same object.
		respawn.knife = KnifePrefab();
		respawn.man = ManPrefab();
		respawn.knifeMan = KnifeManPrefab(respawn.knife);
		respawn.child = ChildPrefab();
		respawn.snakeDown = SnakeDownPrefab();
		respawn.dragonDown = DragonDownPrefab();
		respawn.bomb = BombPrefab();
		respawn.zombie = ZombiePrefab();
		respawn.zomDog = ZomDogPrefab();
		respawn.jiangShi = JiangShiPrefab();
	}

	static GameObject UncleDiePrefab()
	{
		GameObject go = Prefab("UncleDie", null);
		Sprite(go, 1f);
		Add<UncleDie>(go);
		return go;
	}

	// The bee boxes' bee (Floor).
	static GameObject BeePrefab()
	{
		GameObject go = EnemyBody("Bee", 20f, 16f, "Bee");
		Bee bee = Add<Bee>(go);
		bee.sp = go.GetComponent<exSprite>();
		bee.spAnim = go.GetComponent<exSpriteAnimation>();
		bee.scoreGet = ScorePrefab();
		bee.disappearS = DisappearSPrefab();
		bee.sndAppDis = Snd("SndAppDis", false);
		return go;
	}

	// The magic ball's bee, and with the snake and the dragon what the bosses' magic makes.
	static GameObject BeeBPrefab()
	{
		// Unlike EnemyBody, this sets no tag; the magic ball's builder tags its copy. The box is
		// added before Anim and gives the same 20 by 16 trigger, resting from y 0 to 16.
		GameObject go = Prefab("BeeB", null);
		Box(go, 20f, 16f, Deep, true, 0f, 8f);
		BeeB bee = Add<BeeB>(go);
		bee.spAnim = Anim(go, "BeeB");
		bee.sp = go.GetComponent<exSprite>();
		bee.scoreGet = ScorePrefab();
		bee.disappearS = DisappearSPrefab();
		bee.sndAppDis = Snd("SndAppDis", false);
		return go;
	}

	static GameObject SnakePrefab()
	{
		GameObject go = EnemyBody("Snake", 24f, 12f, "SnakeWalk");
		Snake snake = Add<Snake>(go);
		snake.sp = go.GetComponent<exSprite>();
		snake.spAnim = go.GetComponent<exSpriteAnimation>();
		snake.hit = HitPrefab();
		return go;
	}

	static GameObject DragonPrefab()
	{
		GameObject go = EnemyBody("Dragon", 32f, 64f, "AppearL");
		Dragon dragon = Add<Dragon>(go);
		dragon.sp = go.GetComponent<exSprite>();
		dragon.spAnim = go.GetComponent<exSpriteAnimation>();
		dragon.scoreGet = ScorePrefab();
		dragon.sndAppDis = Snd("SndAppDis", false);
		// The fire child sits 36 along x from the dragon. Its box is centred at (0, 20) within the
		// child, so it covers x 16 to 56 and y 8 to 32 relative to the dragon.
		dragon.dragonFire = Child(go, "DragonFire", 36f, 0f, 0f);
		Box(dragon.dragonFire, 40f, 24f, Deep, true, 0f, 20f);
		Add<DragonFire>(dragon.dragonFire);
		// Deactivated, so the fire's collider and script stay idle until something activates it.
		dragon.dragonFire.SetActive(false);
		return go;
	}

	static GameObject KnifePrefab()
	{
		GameObject go = Prefab("Knife", "Enemy");
		// A 16 by 6 trigger centred on the knife's position, with a plain sprite and no animation.
		Box(go, 16f, 6f, Deep, true, 0f, 0f);
		Knife knife = Add<Knife>(go);
		knife.sp = Sprite(go, 1f);
		knife.hit = HitPrefab();
		return go;
	}

	static GameObject ManPrefab()
	{
		// A 20 by 60 body centred at y 30.
		GameObject go = EnemyBody("Man", 20f, 60f, "ManWalkA1");
		Man man = Add<Man>(go);
		man.sp = go.GetComponent<exSprite>();
		man.spAnim = go.GetComponent<exSpriteAnimation>();
		man.hit = HitPrefab();
		man.scoreGet = ScorePrefab();
		man.sndHitLimb = Snd("SndHitLimb", false);
		man.manDie = BodyPrefab("ManDie");

		GameObject catcher = CatcherPrefab("ManCatch");
		ManCatch manCatch = Add<ManCatch>(catcher);
		manCatch.sp = catcher.GetComponent<exSprite>();
		// The catcher and the man share one death body.
		manCatch.manDie = man.manDie;
		man.manCatch = catcher;

		ManColMove colMove = Add<ManColMove>(ColMoveChild(go, "ManColMove"));
		colMove.man = go;
		colMove.manScript = man;
		return go;
	}

	static GameObject KnifeManPrefab(GameObject knife)
	{
		GameObject go = EnemyBody("KnifeMan", 20f, 60f, "KnifeManWalk");
		KnifeMan knifeMan = Add<KnifeMan>(go);
		knifeMan.sp = go.GetComponent<exSprite>();
		knifeMan.spAnim = go.GetComponent<exSpriteAnimation>();
		knifeMan.knife = knife;
		knifeMan.knifeManDie = BodyPrefab("KnifeManDie");
		knifeMan.hit = HitPrefab();
		knifeMan.scoreGet = ScorePrefab();
		knifeMan.sndHitLimb = Snd("SndHitLimb", false);
		return go;
	}

	static GameObject ChildPrefab()
	{
		GameObject go = EnemyBody("Child", 16f, 40f, "ChildWalk");
		Child child = Add<Child>(go);
		child.sp = go.GetComponent<exSprite>();
		child.spAnim = go.GetComponent<exSpriteAnimation>();
		child.hit = HitPrefab();
		child.scoreGet = ScorePrefab();
		child.sndHitLimb = Snd("SndHitLimb", false);
		child.childDie = BodyPrefab("ChildDie");

		// Its box matches the body box, 16 by 40 with centre y 20, but it is Thin and solid rather
		// than a trigger.
		GameObject solid = Child(go, "ChildSolid", 0f, 0f, ChildSolidZ);
		solid.tag = "Solid";
		Box(solid, 16f, 40f, Thin, false, 0f, 20f);

		GameObject catcher = CatcherPrefab("ChildCatch");
		ChildCatch childCatch = Add<ChildCatch>(catcher);
		childCatch.sp = catcher.GetComponent<exSprite>();
		childCatch.childDie = child.childDie;
		child.childCatch = catcher;

		// Unlike the other movers, the Child also keeps a reference to its ColMove object.
		child.childColMove = ColMoveChild(go, "ChildColMove");
		ChildColMove colMove = Add<ChildColMove>(child.childColMove);
		colMove.child = go;
		colMove.childScript = child;

		// This comes last because ChildJumpPrefab copies childDie, hit, scoreGet and sndHitLimb
		// from child.
		child.childJump = ChildJumpPrefab(child);
		return go;
	}

	static GameObject ChildJumpPrefab(Child child)
	{
		GameObject go = Prefab("ChildJump", null);
		// The jump's trigger has the same size and height as the Child's body box.
		Box(go, 16f, 40f, Deep, true, 0f, 20f);
		ChildJump jump = Add<ChildJump>(go);
		jump.spAnim = Anim(go, "ChildJump");
		jump.sp = go.GetComponent<exSprite>();
		// child.gameObject is the Child's root, go in ChildPrefab.
		jump.child = child.gameObject;
		jump.childDie = child.childDie;
		jump.hit = child.hit;
		jump.scoreGet = child.scoreGet;
		jump.sndHitLimb = child.sndHitLimb;
		return go;
	}

	static GameObject SnakeDownPrefab()
	{
		GameObject go = EnemyBody("SnakeDown", 16f, 24f, null);
		SnakeDown snakeDown = Add<SnakeDown>(go);
		snakeDown.sp = go.GetComponent<exSprite>();
		snakeDown.snake = SnakePrefab();
		snakeDown.scoreGet = ScorePrefab();
		snakeDown.disappearS = DisappearSPrefab();
		snakeDown.sndAppDis = Snd("SndAppDis", false);
		snakeDown.sndSnake = Snd("SndSnake", false);
		return go;
	}

	static GameObject DragonDownPrefab()
	{
		GameObject go = EnemyBody("DragonDown", 24f, 32f, null);
		DragonDown dragonDown = Add<DragonDown>(go);
		dragonDown.sp = go.GetComponent<exSprite>();
		dragonDown.dragon = DragonPrefab();
		dragonDown.scoreGet = ScorePrefab();
		dragonDown.disappearS = DisappearSPrefab();
		dragonDown.sndAppDis = Snd("SndAppDis", false);
		return go;
	}

	static GameObject BombPrefab()
	{
		GameObject go = Prefab("Bomb", "Enemy");
		// The bomb's root holds the box. Its sprite lives on the BombImage child at the root's
		// origin.
		Box(go, 16f, 16f, Deep, true, 0f, 8f);
		Bomb bomb = Add<Bomb>(go);
		bomb.bombImage = Child(go, "BombImage", 0f, 0f, 0f);
		Add<BombImage>(bomb.bombImage).sp = Sprite(bomb.bombImage, 1f);
		bomb.scoreGet = ScorePrefab();
		bomb.disappearS = DisappearSPrefab();
		bomb.sndAppDis = Snd("SndAppDis", false);

		GameObject piece = Prefab("BombPiece", null);
		// An untagged 8 by 8 trigger centred on the piece's position, with its own Hit object.
		Box(piece, 8f, 8f, Deep, true, 0f, 0f);
		BombPiece bombPiece = Add<BombPiece>(piece);
		bombPiece.sp = Sprite(piece, 1f);
		bombPiece.hit = HitPrefab();
		bomb.bombPiece = piece;
		return go;
	}

	static GameObject ZombiePrefab()
	{
		GameObject go = EnemyBody("Zombie", 20f, 60f, null);
		Zombie zombie = Add<Zombie>(go);
		zombie.sp = go.GetComponent<exSprite>();
		zombie.spAnim = go.GetComponent<exSpriteAnimation>();
		zombie.hit = HitPrefab();
		zombie.scoreGet = ScorePrefab();
		zombie.sndHitLimb = Snd("SndHitLimb", false);
		zombie.sndZombieDie = Snd("SndZombieDie", false);
		zombie.zombieDie = BodyPrefab("ZombieDie");

		GameObject catcher = CatcherPrefab("ZombieCatch");
		ZombieCatch zombieCatch = Add<ZombieCatch>(catcher);
		// sp can be read before Anim runs because CatcherPrefab has already given the catcher a
		// sprite.
		zombieCatch.sp = catcher.GetComponent<exSprite>();
		zombieCatch.spAnim = Anim(catcher, "ZombieCatch");
		zombieCatch.zombieDie = zombie.zombieDie;
		zombie.zombieCatch = catcher;

		ZombieColMove colMove = Add<ZombieColMove>(ColMoveChild(go, "ZombieColMove"));
		colMove.zombie = go;
		colMove.zombieScript = zombie;
		return go;
	}

	static GameObject ZomDogPrefab()
	{
		GameObject go = EnemyBody("ZomDog", 32f, 24f, "ZomDogRun");
		ZomDog zomDog = Add<ZomDog>(go);
		zomDog.sp = go.GetComponent<exSprite>();
		zomDog.spAnim = go.GetComponent<exSpriteAnimation>();
		zomDog.hit = HitPrefab();
		zomDog.scoreGet = ScorePrefab();
		zomDog.sndHitLimb = Snd("SndHitLimb", false);
		zomDog.sndZomDog = Snd("SndZomDog", false);
		zomDog.sndZomDogDie = Snd("SndZomDogDie", false);
		zomDog.zomDogDie = BodyPrefab("ZomDogDie");
		return go;
	}

	static GameObject JiangShiPrefab()
	{
		GameObject go = EnemyBody("JiangShi", 20f, 60f, null);
		JiangShi jiangShi = Add<JiangShi>(go);
		jiangShi.sp = go.GetComponent<exSprite>();
		jiangShi.spAnim = go.GetComponent<exSpriteAnimation>();
		jiangShi.hit = HitPrefab();
		jiangShi.sndJiangShiGrounding = Snd("SndJiangShiGrounding", false);
		jiangShi.sndZombieDie = Snd("SndZombieDie", false);
		jiangShi.sndMasterBlock = Snd("SndMasterBlock", false);

		jiangShi.colBite = Prefab("JiangShiColBite", null);
		// The same bite box as the boss's: 20 by 40, centred at y 30.
		Box(jiangShi.colBite, 20f, 40f, Deep, true, 0f, 30f);
		Add<JiangShiColBite>(jiangShi.colBite).hit = jiangShi.hit;

		JiangShiColMove colMove = Add<JiangShiColMove>(ColMoveChild(go, "JiangShiColMove"));
		colMove.jiangShi = go;
		colMove.jiangShiScript = jiangShi;
		return go;
	}

	// The Child's Solid lies beyond the reach of its own ColMove's sweeps (100 from ColMoveZ) but within
	// the reach of the Uncle's PlayerBorder sweep, so that only the Uncle meets it.
	const float ChildSolidZ = 90f;

	// An enemy root: tag Enemy, a sprite animation, a trigger body box standing on its position.
	static GameObject EnemyBody(string name, float width, float height, string clip)
	{
		GameObject go = Prefab(name, "Enemy");
		Anim(go, clip);
		// The box's centre is half the height up, so its bottom rests on the position. A 60-high
		// Man, for example, spans y 0 to 60 with its centre at 30.
		Box(go, width, height, Deep, true, 0f, height / 2f);
		return go;
	}

	// The thin box that sweeps along z for the Uncle's PlayerBorder; its script is added by the caller.
	static GameObject ColMoveChild(GameObject root, string name)
	{
		GameObject go = Child(root, name, 0f, 0f, ColMoveZ);
		// A kinematic Rigidbody lets this box take part in Unity's collision events while physics
		// forces leave it unmoved.
		Add<Rigidbody>(go).isKinematic = true;
		// GetComponent takes the root's BoxCollider, so the root must already carry its body box.
		// Every caller here passes a root made by EnemyBody.
		BoxCollider body = root.GetComponent<BoxCollider>();
		// For a Man, the mover gets a box 20 by 60, depth 1, centred at y 30, on a child at local
		// z -20.
		Box(go, body.size.x, body.size.y, Thin, false, 0f, body.center.y);
		return go;
	}

	static GameObject CatcherPrefab(string name)
	{
		// Catchers are tagged Catcher and get a plain sprite; their scripts are added by the
		// callers.
		GameObject go = Prefab(name, "Catcher");
		Sprite(go, 1f);
		return go;
	}

	// A knocked-off body (ManDie); its creator sets the direction.
	static GameObject BodyPrefab(string name)
	{
		GameObject go = Prefab(name, null);
		Sprite(go, 1f);
		// Every body these builders make, from ManDie to BossMasterDie and BossMagicHead, carries
		// this same ManDie script.
		Add<ManDie>(go);
		return go;
	}
}
