// The Floor scene: every floor 1-15, its camera, UI and prefabs.
using UnityEngine;

public static partial class Scenes
{
	static void FloorScene() { }

	static GameObject ClearUnclePrefab() { return null; }
}
