// The Ending scene, and floor 15's UI and clear.
using UnityEngine;

public static partial class Scenes
{
	static void EndingScene() { }

	static GameObject ExClearUncle1Prefab() { return null; }

	// Fills the Floor's f5Wife, f5Son, exF5Wife, exF5Son, f5Family, wFadeOut and exUI.
	static void FloorEndingPrefabs(Floor floor) { }
}
