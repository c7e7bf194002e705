// The Ending scene, and floor 15's UI and clear.
using UnityEngine;

public static partial class Scenes
{
	static void EndingScene() { }

	static GameObject ExClearUncle1Prefab() { return null; }
}
