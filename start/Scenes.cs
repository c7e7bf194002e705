// The scenes the scripts were written for, built as code: each registers a builder with the engine.
using UnityEngine;

public static partial class Scenes
{
	public static void Register()
	{
		Engine.scenes["Boot"] = Boot;
		Engine.scenes["Standard"] = StandardScene;
		Engine.scenes["Title"] = TitleScene;
		Engine.scenes["Floor"] = FloorScene;
		Engine.scenes["Ending"] = EndingScene;
	}

	static void Boot()
	{
		new GameObject("Data").AddComponent<Data>();
	}
}
