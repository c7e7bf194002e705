/*
 * Fades an ending text out at 2 alpha per second after Disappear is received, then removes it.
 */
using UnityEngine;

public class EndText2 : MonoBehaviour
{// Ending text1, 2
	
	public exSprite sp;
	private bool disappear;
	
	void Update()
	{
		if(disappear)
		{
			if(sp.color.a > 0)
				sp.color = new Color(1,1,1, sp.color.a-2*Time.deltaTime);
			else
			{
				disappear = false;
				Destroy(gameObject);
			}
		}
	}
	
	void Disappear()
	{
		disappear = true;
	}
}
