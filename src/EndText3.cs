/*
 * Fades a text in at 2 alpha per second, pins alpha to 1, and sends WaitToEnd to the main camera
 * object once.
 */
using UnityEngine;

public class EndText3 : MonoBehaviour
{// Ending text3
	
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
				// Ending has a WaitToEnd handler that starts the 3.75 s wait before the fade out.
				GameObject.FindWithTag("MainCamera").SendMessage("WaitToEnd");
			}
		}
	}
}
