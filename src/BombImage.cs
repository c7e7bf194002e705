/*
 * Shakes a sprite around its parent once the Active message arrives, moving its local position to
 * left, right, up, down and centre every 0.02 s, so one full round takes 0.1 s.
 */
using UnityEngine;

public class BombImage : GameSystem
{
	public exSprite sp;
	private bool active;
	/// <summary>
	/// Never assigned, so the standard state is the value 0.
	/// </summary>
	private int standard;
	private float move = 2;

	void Start()
	{
		delay = 0.02f;
	}
	
	void Update ()
	{
	    Standard();
		StopEnd();
	}
	
	/// <summary>
	/// Sent by Bomb on landing; the first offset appears only after one delay.
	/// </summary>
	private void Active()
	{
		active = true;
		timer = delay;
	}

	private void Standard()
	{
		if(state == standard && active)
		{
			Timer();
			if(timer <= 0)
			{
				if(step == 0)
				{
					step = 1;
					transform.localPosition = new Vector3(move*-1, 0, 0);
					timer = delay;
				}
				else if(step == 1)
				{
					step = 2;
					transform.localPosition = new Vector3(move, 0, 0);
					timer = delay;
				}
				else if(step == 2)
				{
					step = 3;
					transform.localPosition = new Vector3(0, move, 0);
					timer = delay;
				}
				else if(step == 3)
				{
					step = 4;
					transform.localPosition = new Vector3(0, move*-1, 0);
					timer = delay;
				}
				else if(step == 4)
				{
					step = 0;
					transform.localPosition = new Vector3(0, 0, 0);
					timer = delay;
				}
			}
		}
	}
	
	private void StopEnd()
	{
		if(state == stop || state == endDisappear)
		{
			hspeed = 0;
			vspeed = 0;
			if(state == endDisappear)
			{
				// Alpha drops by 4 per second until the sprite is removed.
				if(sp.color.a > 0)
					sp.color = new Color(1,1,1, sp.color.a-4*Time.deltaTime);
				else
					Destroy(gameObject);
			}
		}
	}
}
