/*
 * Fades the second wife in. On TakeAction she steps through three still frames and then loops into
 * the fan animation. The fade and the action run independently, so the action can start before she
 * is fully visible.
 */
using UnityEngine;

public class ExClearWife2 : GameSystem
{
	public exSprite sp;
	public exSpriteAnimation spAnim;
	
	// other
	bool appeared = false;
	bool action = false;
	
	float delay1 = 0.5f;
	float delay2 = 0.083f;
	float delay3 = 1f;
	
	void Start()
	{
		// The fade-in in Appear takes about one second, because alpha rises by deltaTime each
		// frame.
		sp.color = new Color(1, 1, 1, 0);
	}
	
	void Update()
	{
		Timer();
		Appear();
		Action();
	}
	
	// appear
	void Appear()
	{
		if (!appeared)
		{
			if (sp.color.a < 1)
			{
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
		action = true;
		// Frame timing after TakeAction: ExClearWife1 holds 0.5 s, ExClearWife2 holds 0.083 s and
		// ExClearWife3 holds 1 s, so WifeFan starts about 1.58 s later.
		sp.SetSprite(sp.atlas, sp.atlas.GetIndexByName("ExClearWife1"), false);
		timer = delay1;
	}
	
	// action
	void Action()
	{
		if (action)
		{
			if (step == 0 && timer <= 0)
			{
				step = 1;
				sp.SetSprite(sp.atlas, sp.atlas.GetIndexByName("ExClearWife2"), false);
				timer = delay2;
			}
			else if (step == 1 && timer <= 0)
			{
				step = 2;
				sp.SetSprite(sp.atlas, sp.atlas.GetIndexByName("ExClearWife3"), false);
				timer = delay3;
			}
			else if (step == 2 && timer <= 0)
			{
				step = 3;
				spAnim.Play("WifeFan");
			}
		}
	}
}
