// The Floor scene: every floor 1-15, its camera, UI and prefabs.
using UnityEngine;

public static partial class Scenes
{
	static void FloorScene()
	{
		// Obj places the camera at z 0, so the next line moves it back to z -100.
		GameObject camera = Obj("Main Camera", 0f, -0.5f, "MainCamera");
		camera.transform.position = new Vector3(0f, -0.5f, -100f);
		Floor floor = Add<Floor>(camera);
		// The UI hangs off the camera at local z 10, so it moves with the view.
		FloorUI(Child(camera, "UI", 0f, 0f, 10f));

		// At local z 100 under a camera at z -100, the respawn sits at world z 0 and follows the
		// camera.
		GameObject respawnObj = Child(camera, "EnemyRespawn", 0f, 0f, 100f);
		respawnObj.tag = "Respawn";
		EnemyRespawn respawn = Add<EnemyRespawn>(respawnObj);
		// Enemies fills the ordinary enemy fields and Bosses fills the boss fields of the same
		// EnemyRespawn.
		Enemies(respawn);
		Bosses(respawn);

		Sprite(Obj("TileCeiling", 0f, 88f, null), 1f);
		Sprite(Obj("Black", 0f, -120f, null), 1f);
		// As in the Ending scene, a fade-in copy is placed at once and the "(Clone)" suffix is
		// removed from its name.
		Object.Instantiate(FadeInPrefab()).name = "FadeIn";
		Add<DebugObj>(Obj("DebugObj", 0f, 0f, null));

		FloorFlowPrefabs(floor);
		FloorHelpPrefabs(floor);
		FloorEndingPrefabs(floor);
	}

	static void FloorUI(GameObject ui)
	{
		for (int i = 1; i <= 5; i++)
		{
			// For i from 1 to 5, the markers sit 16 apart at x -144, -128, -112, -96 and -80, all
			// at y 104.
			GameObject marker = Child(ui, "UIFloor" + i, -160f + 16f * i, 104f, 0f);
			marker.tag = "UIFloor";
			Sprite(marker, 1f);
			Add<UIFloor>(marker);
		}
		StatusUI(ui);
	}

	// The HP bars, score, top score, lives and cycle.
	static void StatusUI(GameObject ui)
	{
		// The two HP bars sit at y 120; the score, top score, lives and cycle fonts sit at y 136.
		GameObject hp = Child(ui, "UIPlayerHP", -100f, 120f, 0f);
		Sprite(hp, 1f);
		Add<UIPlayerHP>(hp);
		GameObject enemyHP = Child(ui, "UIEnemyHP", 60f, 120f, 0f);
		Sprite(enemyHP, 1f);
		Add<UIEnemyHP>(enemyHP);

		GameObject score = Child(ui, "Score", -120f, 136f, 0f);
		Add<Score>(score).spFnt = Font(score);
		GameObject top = Child(ui, "TopScore", 0f, 136f, 0f);
		Add<TopScore>(top).spFnt = Font(top);
		GameObject life = Child(ui, "Life", 120f, 136f, 0f);
		Life lifeScript = Add<Life>(life);
		lifeScript.spFnt = Font(life);
		lifeScript.sndLifeBonus = Snd("SndLifeBonus", false);
		GameObject cycle = Child(ui, "Cycle", 150f, 136f, 0f);
		Add<Cycle>(cycle).spFnt = Font(cycle);
	}

	// What a floor's start, clear, pause and game over make.
	static void FloorFlowPrefabs(Floor floor)
	{
		floor.tileNumL = Placed("TileNumL", 8f, -16f);
		floor.tileNumR = Placed("TileNumR", 3976f, -16f);
		floor.tileStairL = Placed("TileStairL", -150f, -48f);
		floor.tileStairR = Placed("TileStairR", 4134f, -48f);

		// Both bee boxes are tagged Enemy but get no collider. The up box reuses the down box's
		// bee, so one bee object serves both.
		GameObject down = Prefab("BeeBoxDown", "Enemy");
		BeeBoxDown boxDown = Add<BeeBoxDown>(down);
		boxDown.sp = Sprite(down, 1f);
		boxDown.bee = BeePrefab();
		floor.beeBoxDown = down;
		GameObject up = Prefab("BeeBoxUp", "Enemy");
		BeeBoxUp boxUp = Add<BeeBoxUp>(up);
		boxUp.sp = Sprite(up, 1f);
		boxUp.bee = boxDown.bee;
		floor.beeBoxUp = up;

		GameObject text = Prefab("TextFloor", "TextFloor");
		TextFloor textFloor = Add<TextFloor>(text);
		textFloor.sp = Sprite(text, 1f);
		// The floor music loops and is tagged Bgm.
		textFloor.bgmFloor = Snd("BgmFloor", true);
		textFloor.bgmFloor.tag = "Bgm";
		textFloor.sndOpeningEnd = Snd("SndOpeningEnd", false);
		floor.textFloor = text;

		GameObject start = Prefab("StartUncle", null);
		StartUncle startUncle = Add<StartUncle>(start);
		startUncle.sp = Sprite(start, 1f);
		startUncle.spAnim = Anim(start, null);
		// The Uncle comes straight from Engine.Prefab, with no tag set here. UncleOn fills it in
		// before StartUncle takes it.
		GameObject uncle = Engine.Prefab("Uncle");
		UncleOn(uncle);
		startUncle.uncle = uncle;
		startUncle.sndFootStepA = Snd("SndFootStepA", true);
		floor.startUncle = start;

		floor.textGameOver = Plain("TextGameOver");
		floor.pauseScreen = Plain("PauseScreen");
		floor.fadeOut = FadeOutPrefab();
		floor.sndScore = Snd("SndScore", true);
		floor.sndTitle = Snd("SndTitle", false);
		floor.sndGameOver = Snd("SndGameOver", false);
	}

	// The openings of floors 1 and 8 and the help screens of floors 6, 7, 13 and 14.
	static void FloorHelpPrefabs(Floor floor)
	{
		// One looping footstep and one looping opening sound serve both OpFamily and ExOpObj.
		GameObject footStep = Snd("SndOpFootStep", true);
		GameObject opening = Snd("SndOpening", true);

		GameObject family = Prefab("OpFamily", null);
		Sprite(family, 1f);
		OpFamily opFamily = Add<OpFamily>(family);
		opFamily.opTextHusband = Child(family, "OpTextHusband", 0f, 72f, 0f);
		opFamily.opTextFather = Child(family, "OpTextFather", 0f, 72f, 0f);
		Sprite(opFamily.opTextHusband, 1f);
		Sprite(opFamily.opTextFather, 1f);
		// Both captions start inactive and share the same spot, y 72 above the family.
		opFamily.opTextHusband.SetActive(false);
		opFamily.opTextFather.SetActive(false);
		opFamily.sndOpFootStep = footStep;
		opFamily.sndOpening = opening;
		floor.opFamily = family;

		GameObject exOp = Prefab("ExOpObj", null);
		Sprite(exOp, 1f);
		ExOpObj exOpObj = Add<ExOpObj>(exOp);
		GameObject help = Child(exOp, "ExOpHelp", 0f, 72f, 0f);
		Sprite(help, 1f);
		Add<ExOpHelp>(help);
		exOpObj.sndOpFootStep = footStep;
		exOpObj.sndOpening = opening;
		floor.exOpObj = exOp;

		floor.helpTextSaveFamily = Placed("HelpTextSaveFamily", -97f, 40f);
		floor.helpTextHelp = Placed("HelpTextHelp", -97f, 10f);
		Add<HelpTextHelp>(floor.helpTextHelp);
		floor.helpWife = Placed("HelpWife", -137f, -80f);
		floor.helpSon = Placed("HelpSon", -117f, -80f);
		floor.helpUncle = Placed("HelpUncle", -57f, -80f);
		floor.helpTextWifeSon = Placed("HelpTextWifeSon", -97f, 60f);

		floor.runTextEscapeTower = Placed("RunTextEscapeTower", -97f, 40f);
		floor.runTextWifeSon = Placed("RunTextWifeSon", -97f, 20f);
		floor.runWife = Placed("RunWife", -57f, -80f);
		floor.runSon = Placed("RunSon", -37f, -80f);
		floor.runUncle = Placed("RunUncle", -77f, -80f);
		floor.runJiangShi = Placed("RunJiangShi", -177f, -80f);
		// RunJiangShi reads the sprite that Plain made for this placed object.
		Add<RunJiangShi>(floor.runJiangShi).sp = floor.runJiangShi.GetComponent<exSprite>();
		floor.runBossMagic = Placed("RunBossMagic", -157f, -80f);
		floor.runTextKillThem = Placed("RunTextKillThem", -97f, 60f);
		floor.sndBossLaugh = Snd("SndBossLaugh", false);
	}

	static GameObject ClearUnclePrefab()
	{
		GameObject go = Prefab("ClearUncle", null);
		ClearUncle clearUncle = Add<ClearUncle>(go);
		clearUncle.sp = Sprite(go, 1f);
		clearUncle.spAnim = Anim(go, null);
		// Footstep A loops, while footstep B and the title sound play once.
		clearUncle.sndFootStepA = Snd("SndFootStepA", true);
		clearUncle.sndFootStepB = Snd("SndFootStepB", false);
		clearUncle.sndTitle = Snd("SndTitle", false);
		return go;
	}

	// A plain sprite prefab that appears where it is placed.
	static GameObject Placed(string name, float x, float y)
	{
		GameObject go = Plain(name);
		go.transform.position = new Vector3(x, y, 0f);
		return go;
	}
}
