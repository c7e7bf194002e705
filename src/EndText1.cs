/*
 * Fades an ending text out at 2 alpha per second once Disappear is received. It then spawns the
 * next pair of texts for floor 5 or floor 12 and removes itself.
 */
using UnityEngine;

public class EndText1 : MonoBehaviour
{// Ending text1, 2
	
	public exSprite sp;
	public GameObject endText3;
	public GameObject endText4;
	public GameObject exEndText1;
	public GameObject exEndText2;
	private bool disappear;
	
	void Update()
	{
		if(disappear)
		{
			if(sp.color.a > 0)
				sp.color = new Color(1,1,1, sp.color.a-2*Time.deltaTime);
			else
			{
				// Cleared so that the next texts are spawned only once before the object is gone.
				disappear = false;
				if(Data.floor == 5)
				{
					GameObject.Instantiate(endText3).name = "EndText3";
					GameObject.Instantiate(endText4).name = "EndText4";
				}
				else if(Data.floor == 12)
				{
					GameObject.Instantiate(exEndText1).name = "ExEndText1";
					GameObject.Instantiate(exEndText2).name = "ExEndText2";
				}
				Destroy(gameObject);
			}
		}
	}
	
	void Disappear()
	{
		disappear = true;
	}
}
