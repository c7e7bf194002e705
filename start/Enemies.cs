// The enemies that EnemyRespawn sends, and the Uncle's death.
using UnityEngine;

public static partial class Scenes
{
	// Fills every enemy field of the floor's EnemyRespawn.
	static void Enemies(EnemyRespawn respawn) { }

	static GameObject UncleDiePrefab() { return null; }
}
