// The Title scene: the camera with Title, the fade-in, the blinking prompt, the seated Uncle and the
// Pile he can break.
using UnityEngine;

public static partial class Scenes
{
	// The Pile's box: 24 wide, from its foot at the ground up past the Uncle's jump kick.
	const float PileWidth = 24f;
	const float PileHeight = 72f;

	static void TitleScene()
	{
		GameObject camera = Obj("Main Camera", 0f, 0f, "MainCamera");
		Title title = Add<Title>(camera);
		title.titleControl = Plain("TitleControl");
		title.titleHints1 = Plain("TitleHints1");
		title.titleHints2 = Plain("TitleHints2");
		title.bgmTitle = Snd("BgmTitle", true);
		title.bgmTitle.tag = "Bgm";

		GameObject fade = Obj("TitleFadeIn", 0f, 0f, null);
		TitleFadeIn fadeIn = Add<TitleFadeIn>(fade);
		fadeIn.sp = Sprite(fade, 1f);
		fadeIn.sndTitle = Snd("SndTitle", false);

		GameObject prompt = Obj("TitleStart", 0f, -120f, null);
		TitleStart titleStart = Add<TitleStart>(prompt);
		titleStart.sp = Sprite(prompt, 0f);

		fadeIn.title = title;
		fadeIn.titleStart = titleStart;
		fadeIn.uncle = UncleOn(Obj("Uncle", 0f, -80f, null));
		PileOn(Obj("Pile", -120f, -80f, null));
	}

	// The training post: hit by the Uncle's attacks; its Solid child and the taller PileBorder keep
	// the Uncle on its right until a combo breaks it.
	static void PileOn(GameObject root)
	{
		Add<AudioSource>(root);
		Pile pile = Add<Pile>(root);
		pile.spAnim = Anim(root, null);
		Box(root, PileWidth, PileHeight, Deep, true, 0f, PileHeight / 2f);

		GameObject solid = Child(root, "PileSolid", 0f, 0f, SolidZ);
		solid.tag = "Solid";
		Box(solid, PileWidth, PileHeight, Thin, false, 0f, PileHeight / 2f);

		GameObject border = Child(root, "PileBorder", 0f, 0f, SolidZ);
		Box(border, PileWidth, 2f * PileHeight, Thin, false, 0f, PileHeight);

		pile.hit = HitPrefab();
		GameObject disEff = Prefab("PileDisEff", null);
		Add<PileDisEff>(disEff).spAnim = Anim(disEff, "PileDisEff");
		pile.pileDisEff = disEff;
		GameObject piece = Plain("PilePiece");
		Add<PilePiece>(piece);
		pile.pilePiece = piece;
		pile.sndPileHit = Snd("SndPileHit", false);
		pile.sndPileCrash = Snd("SndPileCrash", false);
	}
}
