/*
 * Fades a text in at 2 alpha per second and pins alpha to 1 when done, without sending any
 * message.
 */
using UnityEngine;

public class EndText4 : MonoBehaviour
{// Ending text4
	
	public exSprite sp;
	private bool appeared;
	
	void Update()
	{
		if(!appeared)
		{
			if(sp.color.a < 1)
				sp.color = new Color(1,1,1, sp.color.a+2*Time.deltaTime);
			else
			{
				appeared = true;
				sp.color = new Color(1,1,1,1);
			}
		}
	}
}
