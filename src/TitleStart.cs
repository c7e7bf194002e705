/*
 * Makes the start prompt blink without end once TitleFadeIn sets active: a 0.5 s wait, fade in,
 * 0.5 s hold, fade out, 0.5 s hold, then repeat.
 */
using UnityEngine;

public class TitleStart : GameSystem
{
	public exSprite sp;
	[System.NonSerialized]
	public bool active;
	private bool start;
	private bool appear;
	private bool delayTrigger;
	private float flashSpeed = 1.5f;

	void Start()
	{
		sp.color = new Color(1, 1, 1, 0);
		delay = 0.5f;
		timer = delay;
	}

	void Update()
	{
		if(active)
		{
			Flash();
		}
	}

	void Flash()
	{
		// Timer is called only here, so it is not called while the prompt is inactive.
		Timer();
		
		if(!start)
		{
			if(timer <= 0)
			{
				start = true;
			}
		}
		else
		{
			// appear false means fading in and true means fading out. At 1.5 per second each fade
			// takes about 0.67 s. delayTrigger pauses fading until the hold timer ends, then
			// appear flips.
			if(!appear && !delayTrigger)
			{
				if(sp.color.a < 1)
				{
					sp.color = new Color(1, 1, 1, sp.color.a + flashSpeed*Time.deltaTime);
				}
				else
				{
					sp.color = new Color(1, 1, 1, 1);
					delayTrigger = true;
					timer = delay;
				}
			}

			if(appear && !delayTrigger)
			{
				if(sp.color.a > 0)
				{
					sp.color = new Color(1, 1, 1, sp.color.a - flashSpeed*Time.deltaTime);
				}
				else
				{
					sp.color = new Color(1, 1, 1, 0);
					delayTrigger = true;
					timer = delay;
				}
			}

			if(delayTrigger && timer <= 0)
			{
				delayTrigger = false;

				if(!appear)
				{
					appear = true;
				}
				else if(appear)
				{
					appear = false;
				}
			}
		}
	}
}
