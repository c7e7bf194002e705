/*
 * Fades the second son in over about one second from transparent. A TakeAction message plays
 * SonStretch at any time, even during the fade.
 */
using UnityEngine;

public class ExClearSon2 : MonoBehaviour
{
	public exSprite sp;
	public exSpriteAnimation spAnim;
	
	// other
	bool appeared = false;
	
	void Start()
	{
		sp.color = new Color(1, 1, 1, 0);
	}
	
	void Update()
	{
		Appear();
	}
	
	// appear
	void Appear()
	{
		if (!appeared)
		{
			if (sp.color.a < 1)
			{
				// Alpha climbs by deltaTime each frame and is clamped to 1 once it passes.
				sp.color = new Color(1, 1, 1, sp.color.a + Time.deltaTime);
			}
			else
			{
				appeared = true;
				sp.color = new Color(1, 1, 1, 1);
			}	
		}
	}
	
	// take action
	void TakeAction()
	{
		spAnim.Play("SonStretch");
	}
}
