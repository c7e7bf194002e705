/*
 * Plays the dragon's two appear animations one after the other, shows the still Dragon sprite and
 * then toggles dragonFire forever. Fire stays on for 0.5 s and off for 0.4 s. The step field is
 * shared by Appear and Fire, and appeared decides which of the two reads it.
 */
using UnityEngine;

public class ExClearDragon : GameSystem
{
	public exSprite sp;
	public exSpriteAnimation spAnim;
	public GameObject dragonFire;
	
	// other
	bool appeared = false;
	
	// delay
	float delay1 = 0.4f;
	float delay2 = 0.5f;
	
	void Start()
	{
		FaceDirection();
		spAnim.Play("AppearL");
	}
	
	void Update()
	{
		Timer();
		Appear();
		Fire();
	}

	// appear
	void Appear()
	{
		if (!appeared)
		{
			if (step == 0 && !spAnim.IsPlaying("AppearL"))
			{
				step = 1;
				spAnim.Play("DragonAppear");
			}
			else if (step == 1 && !spAnim.IsPlaying("DragonAppear"))
			{
				appeared = true;
				// Resetting step to 0 hands it to Fire, whose first burst starts after the
				// one-second timer below.
				step = 0;
				sp.SetSprite(sp.atlas, sp.atlas.GetIndexByName("Dragon"), false);
				timer = 1;
			}
		}
	}
	
	// fire
	void Fire()
	{
		if (appeared)
		{
			if (step == 0 && timer <= 0)
			{
				step = 1;
				dragonFire.SetActive(true);
				timer = delay2;
			}
			else if (step == 1 && timer <= 0)
			{
				step = 0;
				dragonFire.SetActive(false);
				timer = delay1;
			}
		}
	}
}
