// The enemies that EnemyRespawn sends, and the Uncle's death.
using UnityEngine;

public static partial class Scenes
{
	// Fills every enemy field of the floor's EnemyRespawn.
	static void Enemies(EnemyRespawn respawn) { }

	static GameObject UncleDiePrefab() { return null; }

	// Also used by the bee boxes (Floor) and by the bosses' magic.
	static GameObject BeePrefab() { return null; }
	static GameObject SnakePrefab() { return null; }
	static GameObject DragonPrefab() { return null; }
}
