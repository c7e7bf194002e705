// The Ending scene, and floor 15's UI and clear.
using UnityEngine;

public static partial class Scenes
{
	static void EndingScene()
	{
		GameObject camera = Obj("Main Camera", 0f, 0f, "MainCamera");
		Ending ending = Add<Ending>(camera);
		// Five hearts at y 48, spaced 32 apart from x -64 to 64, centred on the camera's x.
		ending.endHeart1 = EndHeart("EndHeart1", -64f);
		ending.endHeart2 = EndHeart("EndHeart2", -32f);
		ending.endHeart3 = EndHeart("EndHeart3", 0f);
		ending.endHeart4 = EndHeart("EndHeart4", 32f);
		ending.endHeart5 = EndHeart("EndHeart5", 64f);
		ending.endFamily = Plain("EndFamily");
		ending.exEndFamily = Plain("ExEndFamily");
		ending.fadeOut = FadeOutPrefab();
		ending.sndEnding = Snd("SndEnding", false);
		ending.sndUnlock = Snd("SndUnlock", false);

		// A copy of the fade-in goes into the scene at once. Renaming it drops the "(Clone)"
		// suffix that Unity adds to instantiated objects.
		Object.Instantiate(FadeInPrefab()).name = "FadeIn";

		GameObject text1 = Obj("EndText1", -96f, 96f, "EndText");
		EndText1 endText1 = Add<EndText1>(text1);
		endText1.sp = Sprite(text1, 1f);
		// EndText3 prefabs sit where EndText1 sits, and EndText4 prefabs where EndText2 sits. The
		// Ex texts reuse those two builders, so they take the same two spots, and all four start
		// at alpha 0.
		endText1.endText3 = EndText3Prefab("EndText3");
		endText1.endText4 = EndText4Prefab("EndText4");
		endText1.exEndText1 = EndText3Prefab("ExEndText1");
		endText1.exEndText2 = EndText4Prefab("ExEndText2");

		GameObject text2 = Obj("EndText2", -96f, 80f, "EndText");
		Add<EndText2>(text2).sp = Sprite(text2, 1f);
	}

	static GameObject EndHeart(string name, float x)
	{
		GameObject go = Obj(name, x, 48f, null);
		Sprite(go, 1f);
		return go;
	}

	static GameObject EndText3Prefab(string name)
	{
		GameObject go = Prefab(name, null);
		// The prefab carries EndText1's position, (-96, 96), and its sprite starts transparent.
		go.transform.position = new Vector3(-96f, 96f, 0f);
		Add<EndText3>(go).sp = Sprite(go, 0f);
		return go;
	}

	static GameObject EndText4Prefab(string name)
	{
		GameObject go = Prefab(name, null);
		go.transform.position = new Vector3(-96f, 80f, 0f);
		Add<EndText4>(go).sp = Sprite(go, 0f);
		return go;
	}

	// Floor 15's clear: the Uncle's pose, then the family walks in and the celebration.
	static GameObject ExClearUncle1Prefab()
	{
		GameObject go = Prefab("ExClearUncle1", null);
		ExClearUncle1 uncle = Add<ExClearUncle1>(go);
		uncle.sp = Sprite(go, 1f);

		GameObject wife1 = Prefab("ExClearWife1", null);
		ExClearWife1 wife1Script = Add<ExClearWife1>(wife1);
		// wife1 and son1 start visible with walk clips. wife2 and son2 below start at alpha 0 with
		// no clip.
		wife1Script.spAnim = Anim(wife1, "WifeWalk");
		wife1Script.sp = Sprite(wife1, 1f);
		wife1Script.sndOpFootStep = Snd("SndOpFootStep", true);
		uncle.exClearWife1 = wife1;

		GameObject son1 = Prefab("ExClearSon1", null);
		ExClearSon1 son1Script = Add<ExClearSon1>(son1);
		son1Script.spAnim = Anim(son1, "SonWalk");
		son1Script.sp = Sprite(son1, 1f);
		uncle.exClearSon1 = son1;

		GameObject wife2 = Prefab("ExClearWife2", null);
		ExClearWife2 wife2Script = Add<ExClearWife2>(wife2);
		wife2Script.spAnim = Anim(wife2, null);
		wife2Script.sp = Sprite(wife2, 0f);
		uncle.exClearWife2 = wife2;

		GameObject son2 = Prefab("ExClearSon2", null);
		ExClearSon2 son2Script = Add<ExClearSon2>(son2);
		son2Script.spAnim = Anim(son2, null);
		son2Script.sp = Sprite(son2, 0f);
		uncle.exClearSon2 = son2;

		uncle.exClearUncle2 = ExClearUncle2Prefab();
		return go;
	}

	static GameObject ExClearUncle2Prefab()
	{
		GameObject go = Prefab("ExClearUncle2", null);
		ExClearUncle2 uncle = Add<ExClearUncle2>(go);
		uncle.spAnim = Anim(go, null);
		uncle.sp = Sprite(go, 0f);

		GameObject text = Prefab("TextURTBest", null);
		Add<TextURTBest>(text).sp = Sprite(text, 0f);
		uncle.textURTBest = text;

		// Unlike the floor's Bomb, this builder adds no box, tag or sprite to the bomb's root;
		// only the child image at its origin gets a sprite.
		GameObject bomb = Prefab("ExClearBomb", null);
		GameObject image = Child(bomb, "BombImage", 0f, 0f, 0f);
		Add<ExClearBombImage>(image).sp = Sprite(image, 1f);
		Add<ExClearBomb>(bomb).bombImage = image;
		uncle.exClearBomb = bomb;

		GameObject dragon = Prefab("ExClearDragon", null);
		ExClearDragon dragonScript = Add<ExClearDragon>(dragon);
		dragonScript.spAnim = Anim(dragon, null);
		dragonScript.sp = Sprite(dragon, 1f);
		// The fire child sits at the dragon's origin, with its 64 by 24 box offset to (48, 32).
		// The floor's Dragon instead moves the child to x 36 and centres its box at y 20. Both
		// fires start inactive.
		GameObject fire = Child(dragon, "DragonFire", 0f, 0f, 0f);
		Add<DragonFire>(fire);
		Box(fire, 64f, 24f, Deep, true, 48f, 32f);
		fire.SetActive(false);
		dragonScript.dragonFire = fire;
		uncle.exClearDragon = dragon;

		GameObject snake = Prefab("ExClearSnake", null);
		// Anim starts SnakeWalk on its own, and the ExClearSnake script gets no references from
		// here.
		Anim(snake, "SnakeWalk");
		Add<ExClearSnake>(snake);
		uncle.exClearSnake = snake;

		uncle.fadeOut = FadeOutPrefab();
		uncle.sndEnding = Snd("SndEnding", false);
		return go;
	}

	// Fills the Floor's f5Wife, f5Son, exF5Wife, exF5Son, f5Family, wFadeOut and exUI.
	static void FloorEndingPrefabs(Floor floor)
	{
		// The Ex versions take the same spots as F5Wife and F5Son: the wife at x -72 and the son
		// at x -96, both at y -80.
		floor.f5Wife = F5WifeSonPrefab("F5Wife", -72f);
		floor.f5Son = F5WifeSonPrefab("F5Son", -96f);
		floor.exF5Wife = F5WifeSonPrefab("ExF5Wife", -72f);
		floor.exF5Son = F5WifeSonPrefab("ExF5Son", -96f);

		GameObject family = Prefab("F5Family", null);
		Add<F5Family>(family).sp = Sprite(family, 0f);
		floor.f5Family = family;

		floor.wFadeOut = FadeOutPrefab();
		// FadeOutPrefab names its object FadeOut, as it does for floor.fadeOut, so this one is
		// given its own name.
		floor.wFadeOut.name = "WFadeOut";
		floor.exUI = ExUIPrefab();
	}

	static GameObject F5WifeSonPrefab(string name, float x)
	{
		GameObject go = Placed(name, x, -80f);
		Add<F5WifeSon>(go).sp = go.GetComponent<exSprite>();
		return go;
	}

	// Floor 15's UI: the six boss markers, each waking the next, the clock and the best time.
	static GameObject ExUIPrefab()
	{
		GameObject ui = Prefab("ExUI", null);
		// The same status children as the floor UI: HP bars, score, top score, lives and cycle.
		StatusUI(ui);

		// The markers are built from 6 down to 1, because each UIBossN takes a reference to the
		// marker after it, and that marker must already exist. They sit 16 apart from x -144 to
		// -64. These are the same spots as the floor's UIFloor1 to UIFloor5, plus one more at -64.
		GameObject boss6 = UIPart(ui, "UIBoss6", -64f, 104f);
		Add<UIBoss6>(boss6);
		GameObject boss5 = UIPart(ui, "UIBoss5", -80f, 104f);
		Add<UIBoss5>(boss5).uiBoss6 = boss6;
		GameObject boss4 = UIPart(ui, "UIBoss4", -96f, 104f);
		Add<UIBoss4>(boss4).uiBoss5 = boss5;
		GameObject boss3 = UIPart(ui, "UIBoss3", -112f, 104f);
		Add<UIBoss3>(boss3).uiBoss4 = boss4;
		GameObject boss2 = UIPart(ui, "UIBoss2", -128f, 104f);
		Add<UIBoss2>(boss2).uiBoss3 = boss3;
		GameObject boss1 = UIPart(ui, "UIBoss1", -144f, 104f);
		Add<UIBoss1>(boss1).uiBoss2 = boss2;

		// The clock's three fields are 24 apart at x 16, 40 and 64. The best time repeats that
		// layout at x 100, 124 and 148.
		GameObject timeM = UIPart(ui, "TimeM", 16f, 104f);
		Add<TimeM>(timeM).spFnt = Font(timeM);
		GameObject timeS = UIPart(ui, "TimeS", 40f, 104f);
		Add<TimeS>(timeS).spFnt = Font(timeS);
		GameObject timeF = UIPart(ui, "TimeF", 64f, 104f);
		Add<TimeF>(timeF).spFnt = Font(timeF);
		GameObject topTimeM = UIPart(ui, "TopTimeM", 100f, 104f);
		Add<TopTimeM>(topTimeM).spFnt = Font(topTimeM);
		GameObject topTimeS = UIPart(ui, "TopTimeS", 124f, 104f);
		Add<TopTimeS>(topTimeS).spFnt = Font(topTimeS);
		GameObject topTimeF = UIPart(ui, "TopTimeF", 148f, 104f);
		Add<TopTimeF>(topTimeF).spFnt = Font(topTimeF);
		return ui;
	}

	static GameObject UIPart(GameObject ui, string name, float x, float y)
	{
		GameObject go = Child(ui, name, x, y, 0f);
		Sprite(go, 1f);
		return go;
	}
}
