/*
 * Removes its object once the PileDisEff animation on spAnim stops playing.
 */
using UnityEngine;

public class PileDisEff : MonoBehaviour
{
	public exSpriteAnimation spAnim;

	void Update()
	{
		if(!spAnim.IsPlaying("PileDisEff"))
		{
			Destroy(gameObject);
		}
	}
}
