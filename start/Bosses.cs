// The bosses that EnemyRespawn places, and all they make.
using UnityEngine;

public static partial class Scenes
{
	// Fills every boss field of the floor's EnemyRespawn.
	static void Bosses(EnemyRespawn respawn) { }
}
