/*
 * Fades the sprite in at one alpha unit per second until opaque, then leaves it alone.
 */
using UnityEngine;
public class F5Family : MonoBehaviour
{
	public exSprite sp;
	bool appeared;
	void Update()
	{
		if(!appeared)
		{
			if(sp.color.a < 1.0f)
			{
				sp.color = new Color(1.0f, 1.0f, 1.0f, sp.color.a +
														Time.deltaTime);
			}
			else
			{
				appeared = true;
				// Alpha is snapped to exactly 1 because the last step can overshoot.
				sp.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
			}
		}
	}
}
