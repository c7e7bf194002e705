/*
 * Once Disappear is called, fades the sprite out at two alpha units per second, then destroys its
 * object.
 */
using UnityEngine;
public class F5WifeSon : MonoBehaviour
{
	public exSprite sp;
	bool disappear;
	void Update()
	{
		if(disappear)
		{
			if(sp.color.a > 0.0f)
			{
				sp.color = new Color(1.0f, 1.0f, 1.0f, sp.color.a - 2.0f *
														Time.deltaTime);
			}
			else
			{
				Destroy(gameObject);
			}
		}
	}
	void Disappear()
	{
		disappear = true;
	}
}
