// The Standard scene (the intro): a camera with Standard and its prefabs.
using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// Builds the intro scene that Register files under "Standard": Standard sits on the
	/// MainCamera-tagged camera and is handed every prefab it uses.
	/// </summary>
	static void StandardScene()
	{
		GameObject camera = Obj("Main Camera", 0f, 0f, "MainCamera");
		Standard standard = Add<Standard>(camera);
		standard.fadeIn = FadeInPrefab();
		standard.fadeOut = FadeOutPrefab();

		GameObject flash = Prefab("SlashFlash", null);
		Add<AudioSource>(flash);
		SlashFlash slashFlash = Add<SlashFlash>(flash);
		slashFlash.sp = Sprite(flash, 0f);
		// The flash is given the same fade-out object as Standard rather than one of its own.
		slashFlash.fadeOut = standard.fadeOut;
		slashFlash.scanline = Plain("Scanline");
		slashFlash.slashBorder = Plain("SlashBorder");
		slashFlash.sndAttack = Snd("SndAttack", false);
		slashFlash.sndAttackKick = Snd("SndAttackKick", false);

		// Front and back slash images both point at the one SlashFlash prefab built above.
		standard.slashImageFront = SlashImagePrefab("SlashImageFront", flash);
		standard.slashImageBack = SlashImagePrefab("SlashImageBack", flash);

		standard.presentBy = Plain("PresentBy");
		standard.draviLin = Plain("DraviLin");
		standard.sndSign = Snd("SndSign", false);

		GameObject logo = Prefab("LogoKungFu", null);
		logo.transform.position = new Vector3(0f, 0f, 0f);
		Add<LogoKungFu>(logo).sp = Sprite(logo, 0f);
		standard.logoKungFu = logo;
		standard.sndGameLogo = Snd("SndGameLogo", false);
	}

	/// <summary>
	/// Each slash image is set to half scale in x and y and linked to the given flash; the two
	/// differ only in name.
	/// </summary>
	static GameObject SlashImagePrefab(string name, GameObject flash)
	{
		GameObject go = Prefab(name, null);
		Sprite(go, 1f);
		go.transform.localScale = new Vector3(0.5f, 0.5f, 1f);
		Add<SlashImage>(go).slashFlash = flash;
		return go;
	}
}
