// The Title scene.
using UnityEngine;

public static partial class Scenes
{
	static void TitleScene() { }
}
