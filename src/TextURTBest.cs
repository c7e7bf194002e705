/*
 * Fades the text from transparent to fully opaque in about half a second and then leaves it still.
 */
using UnityEngine;

public class TextURTBest : MonoBehaviour
{
	public exSprite sp;
	
	// other
	bool appeared = false;
	
	void Start()
	{
		sp.color = new Color(1, 1, 1, 0);
	}
	
	// appear
	void Update()
	{
		if (!appeared)
		{
			if (sp.color.a < 1)
			{
				// Alpha rises by 2 per second and is clamped to 1 once it passes.
				sp.color = new Color(1, 1, 1, sp.color.a + 2 * Time.deltaTime);
			}
			else
			{
				appeared = true;
				sp.color = new Color(1, 1, 1, 1);
			}
		}
	}
}
