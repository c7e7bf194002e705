// The Floor scene: every floor 1-15, its camera, UI and prefabs.
using UnityEngine;

public static partial class Scenes
{
	static GameObject ClearUnclePrefab() { return null; }
}
