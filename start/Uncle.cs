// The Uncle, the same in the Title scene (as a scene object) and in the Floor scene (as a prefab).
using UnityEngine;

public static partial class Scenes
{
	// Fills root as the Uncle: body box, the thin PlayerBorder child that sweeps, attack boxes, sounds.
	public static Uncle UncleOn(GameObject root)
	{
		root.name = "Uncle";
		root.tag = "Player";
		Uncle uncle = Add<Uncle>(root);
		uncle.sp = Sprite(root, 1f);
		uncle.spAnim = Anim(root, null);
		uncle.uncleCol = Box(root, 20f, 60f, Deep, true, 0f, 30f);

		GameObject move = Child(root, "UncleMove", 0f, 0f, 0f);
		move.tag = "PlayerBorder";
		uncle.uncleColMove = Box(move, 19f, 60f, 0.2f, false, 0f, 30f);
		Add<Rigidbody>(move).isKinematic = true;
		UncleColMove colMove = Add<UncleColMove>(move);
		colMove.uncle = root;
		colMove.uncleScript = uncle;

		uncle.colKick = AttackBox("UncleColKick", 28f, 16f, 36f);
		uncle.colPunch = AttackBox("UncleColPunch", 24f, 12f, 44f);
		uncle.colSquatKick = AttackBox("UncleColSquatKick", 28f, 12f, 8f);
		uncle.colSquatPunch = AttackBox("UncleColSquatPunch", 24f, 12f, 26f);
		uncle.colJumpKick = AttackBox("UncleColJumpKick", 28f, 24f, 8f);
		uncle.colJumpPunch = AttackBox("UncleColJumpPunch", 24f, 16f, 16f);

		uncle.fadeOut = FadeOutPrefab();
		uncle.clearUncle = ClearUnclePrefab();
		uncle.uncleDie = UncleDiePrefab();
		uncle.exClearUncle1 = ExClearUncle1Prefab();

		uncle.sndAttack = Snd("SndAttack", false);
		uncle.sndAttackPunch = Snd("SndAttackPunch", false);
		uncle.sndAttackKick = Snd("SndAttackKick", false);
		uncle.sndAttackJumpKick = Snd("SndAttackJumpKick", false);
		uncle.sndUntie = Snd("SndUntie", false);
		uncle.sndDamage = Snd("SndDamage", false);
		uncle.sndManDie = Snd("SndManDie", false);
		uncle.sndStartGame = Snd("SndStartGame", false);
		return uncle;
	}

	static GameObject AttackBox(string name, float width, float height, float cy)
	{
		GameObject go = Prefab(name, "PlayerAttack");
		Box(go, width, height, Deep, true, 0f, cy);
		return go;
	}
}
